/*
 * Renders a CoverflowGridView as a horizontal RecyclerView of RecommendContent items, each row
 * holding a first and a second image tile with a centre icon. The renderer creates the native list
 * when an element arrives and copies the element's IsCollapse into its own property after every
 * element property change. It turns any change of the element's ItemsSource collection into a full
 * adapter refresh. CoverflowDataSource reads items from the renderer's Element on every count and
 * bind, and loads images through Picasso from resized backend URLs. It sends tile taps to the
 * first item's ContentTileSelected command unless IsCollapse is set. Dispose unsubscribes,
 * invalidates Picasso entries for each item's images and forces garbage collection.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using Java.Lang;
using SeekArc.Droid;
using System;
using System.ComponentModel;
using System.Linq;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.Droid.CustomRenderers;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using FFimageLoading = FFImageLoading.Forms;
using AView = Android.Views.View;
using Picasso = Square.Picasso.Picasso;
using Square.Picasso;


[assembly: ExportRenderer(typeof(CoverflowGridView), typeof(CoverflowGridViewRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    /// <summary>
    /// Keeps IsCollapse current so the adapter's tap handler can check it through this renderer.
    /// </summary>
    public class CoverflowGridViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<CoverflowGridView, RecyclerView>
    {
        ScrollRecyclerView _gallery;
        CoverflowDataSource _source;
        /// <summary>
        /// The element that Bind subscribed to; OnElementPropertyChanged and Dispose read it.
        /// </summary>
        CoverflowGridView formView;

        CoverflowDataSource Source => _source ?? (_source = new CoverflowDataSource(this));

        public CoverflowGridViewRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Mirrors CoverflowGridView.IsCollapse; while it is true, ContentTile_Click ignores taps.
        /// </summary>
        public bool IsCollapse
        {
            get;
            set;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CoverflowGridView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.NewElement != null)
            {
                _gallery = new ScrollRecyclerView(global::Android.App.Application.Context);
                IsCollapse = e.NewElement.IsCollapse;
                // Both device branches install the same horizontal, non-reversed
                // LinearLayoutManager.
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    LinearLayoutManager coverflowLayout = new LinearLayoutManager(this.Context, (int)Android.Widget.Orientation.Horizontal, false);
                    coverflowLayout.Orientation = (int)Android.Widget.Orientation.Horizontal;
                    _gallery.SetLayoutManager(coverflowLayout);
                }
                else
                {
                    LinearLayoutManager coverflowLayout = new LinearLayoutManager(this.Context, (int)Android.Widget.Orientation.Horizontal, false);
                    coverflowLayout.Orientation = (int)Android.Widget.Orientation.Horizontal;
                    _gallery.SetLayoutManager(coverflowLayout);
                }

                _gallery.SetItemAnimator(null);
                _gallery.HasFixedSize = true;
                _gallery.HorizontalScrollBarEnabled = true;
                _gallery.VerticalScrollBarEnabled = false;
                UpdatePadding();

                // Spacing decoration built with 30, against the 20 of the search grid.
                _gallery.AddItemDecoration(new HorizontalSpaceItemDecoration(30));

                Bind(e.NewElement);
                formView = e.NewElement;

                _gallery.SetAdapter(Source);

                SetNativeControl(_gallery);
            }
        }

        /// <summary>
        /// Copies IsCollapse on any property change, whichever property it was; formView is set
        /// only in OnElementChanged, so an element must have arrived first.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            IsCollapse = formView.IsCollapse;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            UpdatePadding();
        }

        private void UpdatePadding()
        {
            _gallery.SetPadding(0,0,0,0);
        }

        private void Bind(CoverflowGridView newElement)
        {
            if (newElement != null)
                newElement.ItemsSource.CollectionChanged += DataCollectionChanged;
        }

        void DataCollectionChanged(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Source.NotifyDataSetChanged();
        }

        /// <summary>
        /// Each item is cast to RecommendContent, so an item of another type throws in the loop.
        /// After the list and adapter are disposed and cleared, a forced, blocking generation 2
        /// collection runs, then a generation 1 collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (formView != null)
            {
                formView.ItemsSource.CollectionChanged -= DataCollectionChanged;

                foreach (RecommendContent item in formView.ItemsSource)
                {
                    //cache is purged when we dispose
                    Picasso.With(Android.App.Application.Context).Invalidate(BackendUtility.GetResizeURL(item.FirstImage, 180, 180));
                    Picasso.With(Android.App.Application.Context).Invalidate(BackendUtility.GetResizeURL(item.SecondImage, 180, 180));
                }
            }

            formView = null;

            _gallery?.Dispose();

            _source?.Dispose();


            _gallery = null;
            _source = null;
            System.GC.Collect(2, GCCollectionMode.Forced);
            System.GC.Collect(1);
        }
    }

    /// <summary>
    /// Same read-from-Element approach as SearchDataSource, but view types follow position parity
    /// and the row layout depends on the device type.
    /// </summary>
    public class CoverflowDataSource : RecyclerView.Adapter
    {
        public CoverflowGridViewRenderer contentTileView;
        public CoverflowDataSource(CoverflowGridViewRenderer tileView)
        {
            contentTileView = tileView;
        }

        /// <summary>
        /// Two view types, 0 for even positions and 1 for odd, so holders are recycled only between
        /// rows of the same parity; OnCreateViewHolder ignores the type.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position % 2;
        }
        /// <summary>
        /// Picks ContentTileRow on mobile and ContentTileRowIPad otherwise; both images share
        /// ContentTile_Click.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int resourceId;
            
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile) {
                resourceId = Resource.Layout.ContentTileRow;
            }
            else
            {
                resourceId = Resource.Layout.ContentTileRowIPad;
            }

            var itemView = global::Android.Views.LayoutInflater.From(parent.Context).
            Inflate(resourceId, parent, false);

            ContentTileViewHolder contentTilesVh = new ContentTileViewHolder(itemView);
            contentTilesVh.UpImage = itemView.FindViewById<ImageView>(Resource.Id.ivThumImageSrc);
            contentTilesVh.UpImage.Click += ContentTile_Click;

            contentTilesVh.DownImage = itemView.FindViewById<ImageView>(Resource.Id.ivThumImageDownSrc);
            contentTilesVh.DownImage.Click += ContentTile_Click;

            // The background comes from the local hour when the holder is created: from 8:00 to
            // 19:59 it is rounded_background, otherwise rounded_background_night. At 19:30 Hours
            // is 19, so day; at 20:05 it is 20, so night. A recycled holder keeps the background
            // it was created with.
            var time = System.DateTime.Now.TimeOfDay;
            if ((time.Hours < 20 && time.Hours >= 8))
            {
                contentTilesVh.UpImage.SetBackgroundResource(Resource.Drawable.rounded_background);
                contentTilesVh.DownImage.SetBackgroundResource(Resource.Drawable.rounded_background);
            }
            else
            {
                contentTilesVh.UpImage.SetBackgroundResource(Resource.Drawable.rounded_background_night);
                contentTilesVh.DownImage.SetBackgroundResource(Resource.Drawable.rounded_background_night);
            }

            return contentTilesVh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var homeHolder = holder as ContentTileViewHolder;
            // Every item must be a RecommendContent, or the explicit cast throws.
            var item = (RecommendContent)contentTileView.Element.ItemsSource.Cast<object>().ToArray()[position];
            var UpcenterImage = homeHolder.ContentTile.FindViewById<ImageView>(Resource.Id.ivUpCenterImage);
            var DownCenterImage = homeHolder.ContentTile.FindViewById<ImageView>(Resource.Id.ivDownCenterImage);

            // Any name other than PlayButton.png or gameicon.png, including null, shows the audio
            // icon.
            if (item.FirstCeterImage == "PlayButton.png")
            {
                UpcenterImage.SetImageResource(Resource.Drawable.PlayButton);
            }
            else if (item.FirstCeterImage == "gameicon.png")
            {
                UpcenterImage.SetImageResource(Resource.Drawable.gameicon);
            }
            else
            {
                UpcenterImage.SetImageResource(Resource.Drawable.audioicon);
            }

            if (item.SecondCenterImage == "PlayButton.png")
            {
                DownCenterImage.SetImageResource(Resource.Drawable.PlayButton);
            }
            else if (item.SecondCenterImage == "gameicon.png")
            {
                DownCenterImage.SetImageResource(Resource.Drawable.gameicon);
            }
            else
            {
                DownCenterImage.SetImageResource(Resource.Drawable.audioicon);
            }

            // These lookups find the same ivThumImageSrc and ivThumImageDownSrc views that the
            // holder stores.
            LoadContent(item.FirstImageID, item.FirstImage, homeHolder.ContentTile.FindViewById<ImageView>(Resource.Id.ivThumImageSrc));

            LoadContent(item.SecondImageID, item.SecondImage, homeHolder.ContentTile.FindViewById<ImageView>(Resource.Id.ivThumImageDownSrc));
        }

        /// <summary>
        /// Sets Tag to the id in both branches, so a tile with no image still passes its id on tap.
        /// With a URL, it loads the backend's 125x125 resize of that URL; without one, it loads the
        /// DefaultRecommendCircle drawable. Either way, RecommendCloudImg shows while loading and
        /// the result is resized to 125x125 and center-cropped. Exceptions end in the empty catch.
        /// </summary>
        private void LoadContent(string id, string imageUrl, ImageView imageButton)
        {
            try
            {
                if (!string.IsNullOrEmpty(imageUrl))
                {
                    imageButton.Tag = id;
                    Picasso.With(global::Android.App.Application.Context).Load(BackendUtility.GetResizeURL(imageUrl, 125, 125))
                    .Placeholder(Resource.Drawable.RecommendCloudImg)
                    .Resize(125, 125)
                    .CenterCrop()
                    .Into(imageButton);
                    
                }
                else
                {
                    imageButton.Tag = id;
                    Picasso.With(global::Android.App.Application.Context).Load(Resource.Drawable.DefaultRecommendCircle)
                    .Placeholder(Resource.Drawable.RecommendCloudImg)
                    .Resize(125, 125)
                    .CenterCrop()
                    .Into(imageButton);
                }
            }
            catch (System.Exception ex)
            {

            }

        }

        /// <summary>
        /// Every tile uses the first item's ContentTileSelected command and passes the tapped
        /// view's Tag. A null Tag or an empty collection throws, and the catch drops it, so such a
        /// tap does nothing.
        /// </summary>
        private void ContentTile_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(contentTileView.IsCollapse))
                {
                    var imageButton = sender as ImageView;
                    var item = contentTileView.Element.ItemsSource.Cast<RecommendContent>().ToArray()[0];
                    item.ContentTileSelected.Execute(imageButton.Tag.ToString());
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Zero when ItemsSource is null; otherwise the item count, found by enumerating the cast
        /// sequence, which throws for an item that is not a RecommendContent.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                int count = 0;
                if (contentTileView.Element.ItemsSource != null && (contentTileView.Element.ItemsSource.Cast<RecommendContent>().Count() > 0))
                {
                    count = contentTileView.Element.ItemsSource.Cast<RecommendContent>().Count();
                }

                return count;
            }

        }
    }
}
