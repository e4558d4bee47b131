/*
 * RecyclerView adapter that turns each ContentTileViewModel in the renderer's ItemsSource into a
 * tile. Each tile has an up image, a down image, two tap buttons and a monster picture. View types
 * cycle by position, three on tablets and four elsewhere, and each type picks a layout, a monster
 * image and, on phones, a rotation angle. Tile images load through Picasso from 180x180 resize
 * URLs with a blank placeholder. Tapping a tile plays a sound, flashes the button and runs a
 * selection command with the item's id. Tapping a monster reloads its image and sends an analytics
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Square.Picasso;
using JavaObject = Java.Lang.Object;
using Android.Content;
using System.Timers;
using Android.Content.Res;
using Xamarin.Forms;
using EvriNia.IDependencyServices;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using static EvriNia.DAL.Models.ApplicationContext;
using EvriNia.Droid.DependencyServices;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Common;
using Button = Android.Widget.Button;
using View = Android.Views.View;

namespace EvriNia.Droid.CustomRenderers
{
    public class DataSource : RecyclerView.Adapter
    {
        /// <summary>
        /// Resource id passed to ContextCompat.GetDrawable for the pressed-flash background that
        /// ContentTile_Click shows for 100 ms.
        /// </summary>
        private const int TileClickDrawable = 17301674;

        /// <summary>
        /// Reference back to the owning renderer. Every item lookup and count goes through
        /// contentTileView.Element.ItemsSource.
        /// </summary>
        public ContentGridViewRenderer contentTileView;

        VisualStudioAppCenterService azureService;
        private IMediaPlayHelper _mediaPlayHelper;
        /// <summary>
        /// Captured once, when the adapter is created. SetImageOnViewHolder chooses day or night
        /// backgrounds from this value, not from the time of each bind.
        /// </summary>
        TimeSpan currentTime = DateTime.Now.TimeOfDay;

        public DataSource(ContentGridViewRenderer tileView)
        {
            contentTileView = tileView;
            azureService = new VisualStudioAppCenterService();
            _mediaPlayHelper = DependencyService.Get<IMediaPlayHelper>();
        }

        /// <summary>
        /// Guard read by animate. A monster reload is skipped while it is false.
        /// </summary>
        bool startAnimation = true;

        /// <summary>
        /// Example: on a phone, positions 0 to 7 give types 0,1,2,3,0,1,2,3. Types 1 and 3 share a
        /// layout, so phones repeat the layout pattern A,B,C,B. On tablets, positions cycle through
        /// three types, and each type has its own layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (ApplicationContext.DeviceType == DeviceStyle.Tablet)
            {
                return position % 3;
            }
            else
            {
                return position % 4;
            }
        }


        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            int layout = 0;
            int monsterId;
            int shiftType;
            double rotate = 0;

            // Type 0 uses Tile01, types 1 and 3 use Tile02, and everything else uses Tile03.
            // shiftType records which case ran, and Monster_Click reads it back from the monster's
            // Tag.
            switch (viewType)
            {
                case 0:
                    {
                        
                        if (ApplicationContext.DeviceType == DeviceStyle.Tablet)
                        {
                            layout = Resource.Drawable.monster_tile_template_landscape_alt;
                        }
                        else
                        {
                            layout = Resource.Drawable.monster_tile_template_portrait_alt;
                            // Only phones rotate the monster, by +90 or -90 depending on the
                            // layout. Tablets keep rotate at 0.
                            rotate = 90f;
                        }

                        monsterId = GetIdentifier(ImageSourceSelector.GetMonster(TileTemplate.Tile01));
                        shiftType = 0;
                        break;
                    }
                case 1:
                case 3:
                    {
                        
                        if (ApplicationContext.DeviceType == DeviceStyle.Tablet)
                        {
                            layout = Resource.Drawable.monster_tile_template_alt;
                        }
                        else
                        {
                            layout = Resource.Drawable.monster_tile_template_portrait;
                            rotate = -90f;
                        }
                        monsterId = GetIdentifier(ImageSourceSelector.GetMonster(TileTemplate.Tile02));
                        shiftType = 1;
                        break;
                    }
                default:
                    {
                        
                        if (ApplicationContext.DeviceType == DeviceStyle.Tablet)
                        {
                            layout = Resource.Drawable.monster_tile_template_alt2;
                        }
                        else
                        {
                            layout = Resource.Drawable.monster_tile_template_portrait_alt2;
                            rotate = 90f;
                        }

                        monsterId = GetIdentifier(ImageSourceSelector.GetMonster(TileTemplate.Tile03));
                        shiftType = 2;
                        break;
                    }
            }

            // Inflates with the parent so layout parameters resolve, but attachToRoot is false
            // because RecyclerView adds the view itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);

            var contentTileCell = new ContentTileViewHolder(itemView);
            contentTileCell.monster = itemView.FindViewById<ImageView>(Resource.Id.monster);
            // On devices whose ABI string contains "x86", the two rotation layouts and both tap
            // buttons are set back to zero rotation.
            if (Build.CpuAbi.Contains("x86"))
            {
                var rotationLayoutUp = itemView.FindViewById<LinearLayout>(Resource.Id.RotationLayoutAT);
                rotationLayoutUp.Rotation = 0;
                var rotationLayoutDown = itemView.FindViewById<LinearLayout>(Resource.Id.RotationLayoutDT);
                rotationLayoutDown.Rotation = 0;
                var upButton = itemView.FindViewById<Button>(Resource.Id.Tap_upBTN);
                upButton.Rotation = 0;
                var downButton = itemView.FindViewById<Button>(Resource.Id.Tap_downBTN);
                downButton.Rotation = 0;
            }
            // Loads the packaged monster drawable with the offline network policy and rotates it
            // by the angle chosen above.
            global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(monsterId).NetworkPolicy(NetworkPolicy.Offline).Rotate((float)rotate).Into(contentTileCell.monster);


            // Handlers are attached once per created holder, not per bind, so recycled holders do
            // not collect duplicate handlers.
            contentTileCell.monster.Click += Monster_Click;
            // Stores the boxed shiftType. Monster_Click compares its string form with "0" and "1".
            contentTileCell.monster.Tag = shiftType;
            contentTileCell.UpImage = itemView.FindViewById<ImageView>(Resource.Id.Tap_upImage);
            contentTileCell.DownImage = itemView.FindViewById<ImageView>(Resource.Id.Tap_downImage);
            contentTileCell.UpButton = itemView.FindViewById<Button>(Resource.Id.Tap_upBTN);
            // Both buttons share one handler. The tapped item is identified only by the button's
            // Tag, which OnBindViewHolder sets.
            contentTileCell.UpButton.Click += ContentTile_Click;
            contentTileCell.DownButton = itemView.FindViewById<Button>(Resource.Id.Tap_downBTN);
            contentTileCell.DownButton.Click += ContentTile_Click;
            return contentTileCell;
        }

        /// <summary>
        /// Maps the file name returned by ImageSourceSelector.GetMonster to a drawable id. Any name
        /// not listed falls back to monster01.
        /// </summary>
        private int GetIdentifier(string v)
        {
            switch (v)
            {
                case "monster01.png":
                    return Resource.Drawable.monster01;
                case "monster02.png":
                    return Resource.Drawable.monster02;
                case "monster03.png":
                    return Resource.Drawable.monster03;
                case "monster04.png":
                    return Resource.Drawable.monster04;
                case "monster05.png":
                    return Resource.Drawable.monster05;
                case "monster06.png":
                    return Resource.Drawable.monster06;
                case "monster07.png":
                    return Resource.Drawable.monster07;
                case "monster08.png":
                    return Resource.Drawable.monster08;
                case "monster09.png":
                    return Resource.Drawable.monster09;
                case "monster10.png":
                    return Resource.Drawable.monster10;
                default:
                    return Resource.Drawable.monster01;
            }
        }

        /// <summary>
        /// Each bind casts and copies the whole ItemsSource into an array to index it by position.
        /// When an image string is empty, the blank tile drawable is loaded instead, so a recycled
        /// holder never keeps the previous item's picture.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ContentTileViewHolder viewHolder = holder as ContentTileViewHolder;
            var contentTile = contentTileView.Element.ItemsSource.Cast<ContentTileViewModel>().ToArray()[position];

            if (!string.IsNullOrEmpty(contentTile.UpImage))
            {
                global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURL(contentTile.UpImage, 180, 180)).Placeholder(Resource.Drawable.tile_blank).Transform(new RotateTransformationWithBorder(0, true, false)).Into(viewHolder.UpImage);
                viewHolder.UpImage.UpdateCornerRadius(5);
            }
            else
            {
                global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(Resource.Drawable.tile_blank).Placeholder(Resource.Drawable.tile_blank).Transform(new RotateTransformationWithBorder(0, true, false)).Into(viewHolder.UpImage);
            }
                
            // The image and its button both carry UpID. ContentTile_Click reads the button's Tag
            // as the command parameter.
            viewHolder.UpImage.Tag = contentTile.UpID;
            viewHolder.UpButton.Tag = contentTile.UpID;

            if (!string.IsNullOrEmpty(contentTile.DownImage))
            {
                global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURL(contentTile.DownImage, 180, 180)).Placeholder(Resource.Drawable.tile_blank).Transform(new RotateTransformationWithBorder(0, true, false)).Into(viewHolder.DownImage);
                viewHolder.DownImage.UpdateCornerRadius(5);
            }
            else
            {
                global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(Resource.Drawable.tile_blank).Placeholder(Resource.Drawable.tile_blank).Transform(new RotateTransformationWithBorder(0, true, false)).Into(viewHolder.DownImage);
            }
            viewHolder.DownImage.Tag = contentTile.DownID;
            viewHolder.DownButton.Tag = contentTile.DownID;
        }

        /// <summary>
        /// Tablets always take the transformed load. On phones, a release string starting with "4"
        /// or "5" (for example "5.1") takes a plain load and sets a background chosen from
        /// currentTime; other phones take the transformed load.
        /// </summary>
        private void SetImageOnViewHolder(ImageView tile, string url)
        {
            if (ApplicationContext.DeviceType == DeviceStyle.Tablet)
            {
                global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURL(url, 180, 180)).Placeholder(Resource.Drawable.tile_blank).Transform(new RotateTransformationWithBorder(0, true, false)).Into(tile);
            }
            else
            {
                if (Build.VERSION.Release.StartsWith("4") || Build.VERSION.Release.StartsWith("5"))
                {
                    global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURL(url, 180, 180)).Placeholder(Resource.Drawable.tile_blank).Into(tile);
                    // The day range is 8 up to but not including 20: hour 19 gives the day
                    // background and hour 20 gives night.
                    if (currentTime.Hours < 20 && currentTime.Hours >= 8)
                        tile.SetBackgroundResource(Resource.Drawable.tile_day_blank);
                    else
                        tile.SetBackgroundResource(Resource.Drawable.tile_night_blank);
                }
                else
                {
                    global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURL(url, 180, 180)).Placeholder(Resource.Drawable.tile_blank).Transform(new RotateTransformationWithBorder(0, true, false)).Into(tile);
                }
            }
           
        }

        /// <summary>
        /// Plays the tap sound, swaps the button background to the flash drawable, waits 100 ms,
        /// clears the background to transparent, and only then runs the command.
        /// </summary>
        async void ContentTile_Click(object sender, EventArgs e)
        {
            _mediaPlayHelper.TapTile();

            Button tileButton = sender as Button;

            tileButton.Background = ContextCompat.GetDrawable(tileButton.Context, TileClickDrawable);

            await WaitAndExecute(100, () =>
            {
                tileButton.SetBackgroundColor(Android.Graphics.Color.Transparent);
            });


            // The command always comes from the first item in ItemsSource, so ItemsSource must be
            // non-empty. The tapped tile's id is passed as the parameter string.
            await contentTileView.Element.ItemsSource.Cast<ContentTileViewModel>().ToArray()[0].ContentTileSelected.Execute(tileButton.Tag.ToString());
        }

        /// <summary>
        /// Tag "0" maps to Tile01 at 90 degrees, "1" to Tile02 at -90 degrees, and any other value
        /// to Tile03 at 90 degrees. These are the same phone angles that OnCreateViewHolder used.
        /// </summary>
        private void Monster_Click(object sender, EventArgs e)
        {
            ImageView monster = sender as ImageView;
            _mediaPlayHelper.TapMonster();
            if (monster.Tag.ToString().Equals("0"))
            {
                animate(monster, TileTemplate.Tile01, 90);
            }
            else if (monster.Tag.ToString().Equals("1"))
            {
                animate(monster, TileTemplate.Tile02, -90);
            }
            else
            {
                animate(monster, TileTemplate.Tile03, 90);
            }    
        }

        private void animate(ImageView imageView, TileTemplate template, double rotate)
        {
            if (!startAnimation)
                return;

            if (ApplicationContext.DeviceType == DeviceStyle.Tablet)
            {
                // Tablets load their monsters unrotated, which matches OnCreateViewHolder, so the
                // requested angle is dropped.
                rotate = 0;
            }

            startAnimation = false;
            global::Square.Picasso.Picasso.With(Android.App.Application.Context).Load(GetIdentifier(ImageSourceSelector.GetMonster(template))).NetworkPolicy(NetworkPolicy.Offline).Rotate((float)rotate).Into(imageView);
            startAnimation = true;           

            // Sends a monster-click event tagged with the home page id through the app center
            // service.
            azureService.SendReport(Constants.MONSTERCLICK, new System.Collections.Generic.Dictionary<string, string>
            {
                { "PageId", Constants.HOME },
                {"EventType", Constants.MONSTERCLICK }
            }, ActivityType.EVENT);
        }

        /// <summary>
        /// When awaited from the UI thread, the continuation, and therefore the action, runs back
        /// on the UI thread. This allows the action to touch views.
        /// </summary>
        protected async Task WaitAndExecute(int milisec, Action actionToExecute)
        {
            await Task.Delay(milisec);
            actionToExecute();
        }

        /// <summary>
        /// Downloads the whole response body into memory before decoding. A null or empty body
        /// returns null instead of a bitmap.
        /// </summary>
        private async Task<Bitmap> GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;

            using (var webClient = new WebClient())
            {
                var imageBytes = await webClient.DownloadDataTaskAsync(url);
                if (imageBytes != null && imageBytes.Length != 0)
                {
                    imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }
            return imageBitmap;
        }

        /// <summary>
        /// Counts by enumerating the collection on every call; a null ItemsSource gives zero instead of throwing.
        /// </summary>
        public override int ItemCount => contentTileView.Element.ItemsSource?.Cast<ContentTileViewModel>().Count() ?? 0;

    }

    /// <summary>
    /// Holds the views found once in OnCreateViewHolder, so binding does not search the view tree
    /// again.
    /// </summary>
    public class ContentTileViewHolder : RecyclerView.ViewHolder
    {
        public View ContentTile { get; set; }
        public ImageView UpImage { get; set; }
        public ImageView DownImage { get; set; }
        public ImageView monster { get; set; }
        public Button UpButton { get; set; }
        public Button DownButton { get; set; }

        public ContentTileViewHolder(View itemView) : base(itemView)
        {
            ContentTile = itemView;
        }
    }
}
