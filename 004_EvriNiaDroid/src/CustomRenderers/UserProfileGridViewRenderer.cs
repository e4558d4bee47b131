/*
 * Android renderer for UserProfileGridView. It shows the element's ItemsSource, cast to
 * CustomProfileList, in a RecyclerView: a horizontal list on mobile device types and a vertical
 * list otherwise. The UserGridDataSource adapter reads items from the renderer's Element every
 * time it counts or binds, so a change to ItemsSource only needs NotifyDataSetChanged. It inflates
 * a phone or tablet tile, loads each profile image as a circle through FFImageLoading, and routes
 * taps on the image or name to a command with the tapped profile id. Dispose releases the native
 * views and evicts the items' images from the memory cache.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Cache;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(EvriNia.Controls.UserProfileGridView), typeof(EvriNia.Droid.CustomRenderers.UserProfileGridViewRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class UserProfileGridViewRenderer : ViewRenderer<EvriNia.Controls.UserProfileGridView, RecyclerView>
    {
        /// <summary>
        /// Created in OnElementChanged; it is null before that and after Dispose.
        /// </summary>
        ScrollRecyclerView _gallery;
        UserGridDataSource _source;
        /// <summary>
        /// Holds the element captured at setup, so Dispose can still list the image paths to evict.
        /// </summary>
        EvriNia.Controls.UserProfileGridView _gridView;

        public UserProfileGridViewRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Creates the adapter lazily; after Dispose sets _source to null, the next access builds a
        /// new one.
        /// </summary>
        UserGridDataSource Source => _source ?? (_source = new UserGridDataSource(this));

        protected override void OnElementChanged(ElementChangedEventArgs<EvriNia.Controls.UserProfileGridView> e)
        {
            base.OnElementChanged(e);

            // Each non-null new element gets a fresh RecyclerView, layout manager and adapter
            // binding.
            if (e.NewElement != null)
            {
                _gallery = new ScrollRecyclerView(global::Android.App.Application.Context);
                // Mobile gets a horizontal list with 30-unit item spacing. Other device types get
                // a vertical list with a minimum width taken from ItemWidth and a minimum height
                // of 200.
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    LinearLayoutManager layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
                    layoutManager.Orientation = LinearLayoutManager.Horizontal;

                    _gallery.SetLayoutManager(layoutManager);
                    _gallery.AddItemDecoration(new HorizontalSpaceItemDecoration(30));
                    _gallery.VerticalScrollBarEnabled = false;
                }
                else
                {
                    LinearLayoutManager layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
                    layoutManager.Orientation = LinearLayoutManager.Vertical;
                    layoutManager.SmoothScrollbarEnabled = true;

                    _gallery.SetLayoutManager(layoutManager);
                    _gallery.SetMinimumWidth(Convert.ToInt32(Element.ItemWidth));
                    _gallery.SetMinimumHeight(200);
                    _gallery.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                }

                // With no item animator, rebinding after NotifyDataSetChanged swaps the rows
                // without change animations.
                _gallery.SetItemAnimator(null);
                _gallery.HasFixedSize = false;

                // Both branches turn off the horizontal scrollbar; only non-mobile devices turn on
                // the vertical one.
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    _gallery.HorizontalScrollBarEnabled = false;
                }
                else
                {
                    _gallery.HorizontalScrollBarEnabled = false;
                    _gallery.VerticalScrollBarEnabled = true;
                }

                UpdatePadding();

                _gridView = e.NewElement;

                // The adapter is attached before the RecyclerView becomes the native control.
                _gallery.SetAdapter(Source);

                SetNativeControl(_gallery);
            }
        }

        /// <summary>
        /// Dispose skips _gallery, _source and _gridView when they were never set or were
        /// already released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _gallery?.Dispose();
            _source?.Dispose();

            // Evicts each item's ProfleImage from FFImageLoading's memory cache only, not its disk
            // cache. The returned tasks are not awaited, so eviction can finish after Dispose
            // returns.
            foreach (var item in _gridView?.ItemsSource?.Cast<CustomProfileList>() ?? Enumerable.Empty<CustomProfileList>())
            {
                FFImageLoading.ImageService.Instance.InvalidateCacheEntryAsync(item.ProfleImage, CacheType.Memory, false);
            }

            _gridView = null;
            _source = null;
            _gallery = null;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            UpdatePadding();
        }

        void UpdatePadding()
        {
            _gallery.SetPadding(0, 0, 0, 0);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);


            // Only an ItemsSource change triggers a full rebind; other property changes leave the
            // layout settings chosen at setup unchanged.
            if (e.PropertyName == "ItemsSource")
            {
                Source.NotifyDataSetChanged();
            }
        }
    }

    public class UserGridDataSource : RecyclerView.Adapter
    {
        /// <summary>
        /// Back-reference through which every count, bind and tap reaches Element.ItemsSource.
        /// </summary>
        public UserProfileGridViewRenderer contentTileView;

        public UserGridDataSource(UserProfileGridViewRenderer tileView)
        {
            contentTileView = tileView;
        }

        /// <summary>
        /// Alternates view types 0 and 1 by position parity. OnCreateViewHolder ignores viewType,
        /// so both types inflate the same layout, but the RecyclerView keeps a separate recycle
        /// pool for each.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position % 2;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int layout = 0;

            // Chooses the layout by Device.Idiom, not by the DeviceType the renderer uses; every
            // idiom other than tablet gets the phone layout.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                layout = Resource.Layout.profileContentViewTemplate;
            }
            else
            {
                layout = Resource.Layout.profileContentViewTemplate_Phone;
            }

            View pageContentTemplate = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);

            UserProfileViewHolder contentVH = new UserProfileViewHolder(pageContentTemplate);

            contentVH.Image = pageContentTemplate.FindViewById<FFImageLoading.Views.ImageViewAsync>(Resource.Id.pageImage);
            // Handlers are attached once per created holder, not on each bind, so recycled rows do
            // not stack handlers. The handler reads the id from the Tag set in LoadContent.
            contentVH.Image.Click += ContentTile_Click;
            contentVH.Image.SetBackgroundResource(Resource.Drawable.profileOuterBorder);

            TextView txtVw = pageContentTemplate.FindViewById<TextView>(Resource.Id.pageTitle);

            // An Android marquee scrolls only while its view is selected or focused, hence
            // Selected = true. Phones repeat the scroll 200 times; other idioms repeat it 10
            // times.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                txtVw.SetMaxLines(1);
                txtVw.SetSingleLine(true);
                txtVw.Focusable = true;
                txtVw.FocusableInTouchMode = true;
                txtVw.HorizontalScrollBarEnabled = true;
                txtVw.Ellipsize = TextUtils.TruncateAt.Marquee;
                txtVw.SetMarqueeRepeatLimit(200);
                txtVw.Selected = true;
            }
            else
            {
                // Width reads 0 until a view has been laid out. On a freshly inflated template
                // this difference is not positive, so the width is left to the layout.
                int textWidth = pageContentTemplate.Width - contentVH.Image.Width;
                if (textWidth > 0)
                {
                    txtVw.SetWidth(textWidth);
                }
                txtVw.SetSingleLine(true);
                txtVw.Focusable = true;
                txtVw.FocusableInTouchMode = true;
                txtVw.HorizontalScrollBarEnabled = false;
                txtVw.Ellipsize = TextUtils.TruncateAt.Marquee;
                txtVw.SetMarqueeRepeatLimit(10);
                txtVw.Selected = true;


            }

            // Loads the font from assets again for every holder this method creates.
            Typeface tf = Typeface.CreateFromAsset(Forms.Context.Assets, "AlsaRex-Heavy.ttf");

            txtVw.Typeface = tf;


            // Same view as txtVw, looked up a second time.
            contentVH.TextName = pageContentTemplate.FindViewById<TextView>(Resource.Id.pageTitle);
            contentVH.TextName.Click += ContentText_Click;
            // With focusableInTouchMode, the first tap only gives focus and fires no click, so
            // gaining focus also runs the click handler.
            contentVH.TextName.FocusChange += (s, args) => { if (args.HasFocus) ContentText_Click(s, args); };

            return contentVH;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            UserProfileViewHolder viewHolder = holder as UserProfileViewHolder;

            // Copies ItemsSource into a new array on every bind and indexes it by position. An
            // item that is not a CustomProfileList makes the cast throw.
            CustomProfileList profileList = contentTileView.Element.ItemsSource.Cast<CustomProfileList>().ToArray()[position];

            // Finds the image and title again from the holder's root view; they are the same views
            // stored in Image and TextName.
            LoadContent(profileList.ProfileId, profileList.ProfleImage, profileList.ProfileName, viewHolder.ContentTile.FindViewById<FFImageLoading.Views.ImageViewAsync>(Resource.Id.pageImage), viewHolder.ContentTile.FindViewById<TextView>(Resource.Id.pageTitle));
        }

        void LoadContent(int id, string imageUrl, string Name, FFImageLoading.Views.ImageViewAsync imageButton, TextView text)
        {
            try
            {
                // A non-empty path is loaded as a file: a circle with a 10-unit white border,
                // downsampled to 85x85, with DefaultProfile.png shown while it loads.
                if (!string.IsNullOrEmpty(imageUrl))
                {                   
                    text.Text = Name;
                    text.Tag = id;
                    // Selecting the text again keeps the marquee running on the rebound row.
                    text.Selected = true;

                    imageButton.Tag = id;
                    FFImageLoading.ImageService.Instance.LoadFile(imageUrl).Transform(new FFImageLoading.Transformations.CircleTransformation(10, "#ffffff")).DownSample(85, 85).LoadingPlaceholder("DefaultProfile.png", FFImageLoading.Work.ImageSource.CompiledResource).ErrorPlaceholder(imageUrl, FFImageLoading.Work.ImageSource.CompiledResource).Into(imageButton);
                }
                else
                {
                    text.Text = Name;
                    text.Tag = id;
                    imageButton.Tag = id;
                    // A null or empty path shows the compiled Whoprofile01.png with a thinner
                    // 5-unit border, retrying up to 3 times with a 200 ms delay between attempts.
                    FFImageLoading.ImageService.Instance.LoadCompiledResource("Whoprofile01.png").Transform(new FFImageLoading.Transformations.CircleTransformation(5, "#ffffff")).Retry(3, 200).DownSample(85, 85).LoadingPlaceholder("Whoprofile01.png", FFImageLoading.Work.ImageSource.CompiledResource).ErrorPlaceholder("Whoprofile01.png", FFImageLoading.Work.ImageSource.CompiledResource).Into(imageButton);
                }
            }
            catch (Exception)
            {

            }
        }

        void ContentTile_Click(object sender, EventArgs e)
        {
            try
            {
                var callerImageButton = sender as FFImageLoading.Views.ImageViewAsync;
                // Always runs the command held by the first item, whichever tile was tapped,
                // passing the tapped id as a string; tapping id 42 calls Execute("42"). An empty
                // list or missing Tag throws, and the catch drops the tap.
                contentTileView.Element.ItemsSource.Cast<CustomProfileList>().ToArray()[0].ContentTileSelected.Execute(callerImageButton.Tag.ToString());
            }
            catch (Exception)
            {

            }
        }

        void ContentText_Click(object sender, EventArgs e)
        {
            try
            {
                var callerImageButton = sender as TextView;
                // Same routing as ContentTile_Click, taking the id from the title's Tag.
                contentTileView.Element.ItemsSource.Cast<CustomProfileList>().ToArray()[0].ContentTileSelected.Execute(callerImageButton.Tag.ToString());
            }
            catch (Exception)
            {

            }
        }

        public override int ItemCount
        {
            // Counts by enumerating ItemsSource each time the RecyclerView asks.
            get { return contentTileView.Element.ItemsSource.Cast<CustomProfileList>().Count(); }
        }
    }

    public class UserProfileViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Root of the inflated tile; OnBindViewHolder finds the child views from it.
        /// </summary>
        public View ContentTile { get; set; }

        public FFImageLoading.Views.ImageViewAsync Image { get; set; }

        public TextView TextName { get; set; }

        public UserProfileViewHolder(View itemView) : base(itemView)
        {
            ContentTile = itemView;
        }

    }
}
