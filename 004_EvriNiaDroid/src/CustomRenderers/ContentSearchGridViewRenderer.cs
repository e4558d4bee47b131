/*
 * Renders a ContentSearchGridView as a horizontal RecyclerView in which each row shows an upper
 * image tile and an optional lower one for one SearchContent item. The renderer builds the native
 * list when an element arrives. It subscribes to the element's ItemsSource collection events and
 * turns each one into a full adapter refresh. SearchDataSource reads items straight from the
 * renderer's Element on every count and bind, loads images with FFImageLoading, and sends tile
 * button taps to one item's SelectedSearchContent command. SearchGridViewScrollListener tracks
 * horizontal scrolling and asks the first item for the next page once the end of the loaded items
 * is visible. Dispose unsubscribes and clears the cached images of every item.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Views;
using FFImageLoading.Work;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.Droid.CustomRenderers;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Common;
using EvriNia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(ContentSearchGridView), typeof(ContentSearchGridViewRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    /// <summary>
    /// Owns the native list, its adapter and the subscription to the element's collection; the
    /// adapter reaches back through this renderer's Element for its data instead of holding a copy.
    /// </summary>
    public class ContentSearchGridViewRenderer : ViewRenderer<ContentSearchGridView, RecyclerView>
    {
        /// <summary>
        /// Native control passed to SetNativeControl; UpdatePadding uses it without a null check.
        /// </summary>
        ScrollRecyclerView _gallery;
        SearchDataSource _source;
        /// <summary>
        /// Kept so that Dispose unsubscribes from, and clears images of, the same element that Bind
        /// subscribed to.
        /// </summary>
        ContentSearchGridView _gridView;

        /// <summary>
        /// Created on first use, so OnElementChanged and DataCollectionChanged share one adapter;
        /// Dispose sets it back to null.
        /// </summary>
        SearchDataSource Source => _source ?? (_source = new SearchDataSource(this));

        public ContentSearchGridViewRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<ContentSearchGridView> e)
        {
            base.OnElementChanged(e);

            // A detach with no new element does nothing here; the subscription and the native
            // views are released only in Dispose.
            if (e.NewElement == null)
                return;

            if (e.NewElement != null)
            {
                _gallery = new ScrollRecyclerView(global::Android.App.Application.Context);

                // Horizontal and not reversed, so items run left to right; the next line sets the
                // same orientation again.
                LinearLayoutManager SearchLayout = new LinearLayoutManager(this.Context, (int)Android.Widget.Orientation.Horizontal, false);
                SearchLayout.Orientation = (int)Android.Widget.Orientation.Horizontal;
                _gallery.SetLayoutManager(SearchLayout);

                // With no item animator, NotifyDataSetChanged redraws rows without change
                // animations; HasFixedSize tells the list that its own size does not depend on the
                // adapter's contents.
                _gallery.SetItemAnimator(null);
                _gallery.HasFixedSize = true;
                _gallery.HorizontalScrollBarEnabled = true;
                _gallery.VerticalScrollBarEnabled = false;
                UpdatePadding();

                // The listener captures Element and _gallery now and drives paging from scroll
                // events; the spacing decoration is built with 20.
                SearchGridViewScrollListener grdSearchScrollListener = new SearchGridViewScrollListener(Element, _gallery);
                _gallery.AddOnScrollListener(grdSearchScrollListener);
                _gallery.AddItemDecoration(new HorizontalSpaceItemDecoration(20));

                // ItemsSource must be non-null here, since Bind subscribes to its
                // CollectionChanged event without a check.
                Bind(e.NewElement);
                _gridView = e.NewElement;

                // The adapter is attached only after the element is stored, because
                // SearchDataSource reads contentTileView.Element for both count and items.
                _gallery.SetAdapter(Source);

                SetNativeControl(_gallery);
            }
        }

        /// <summary>
        /// Resets padding to zero after every resize.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            UpdatePadding();
        }

        private void UpdatePadding()
        {
            _gallery.SetPadding(0, 0, 0, 0);
        }

        private void Bind(ContentSearchGridView newElement)
        {
            if (newElement != null)
                newElement.ItemsSource.CollectionChanged += DataCollectionChanged;
        }

        /// <summary>
        /// Every kind of collection change, whether add, remove, replace or reset, triggers a full
        /// NotifyDataSetChanged, so each visible row rebinds.
        /// </summary>
        void DataCollectionChanged(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Source.NotifyDataSetChanged();
        }

        /// <summary>
        /// Unsubscribes from the element's collection and starts, without awaiting, FFImageLoading
        /// invalidations of each item's up and down image in all cache types. It then disposes and
        /// clears the list and the adapter. Each item is cast to SearchContent, so an item of
        /// another type throws in the loop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_gridView != null)
            {
                _gridView.ItemsSource.CollectionChanged -= DataCollectionChanged;

                foreach (SearchContent item in _gridView.ItemsSource)
                {
                    ImageService.Instance.InvalidateCacheEntryAsync(item.UpImage, FFImageLoading.Cache.CacheType.All);
                    ImageService.Instance.InvalidateCacheEntryAsync(item.DownImage, FFImageLoading.Cache.CacheType.All);
                }
            }

            _gridView = null;

            _gallery?.Dispose();
            _source?.Dispose();

            _source = null;
            _gallery = null;
        }
    }

    /// <summary>
    /// Each row is one SearchContent with an up tile and a down tile; the count and the item for a
    /// position are read from the element's ItemsSource each time they are asked for.
    /// </summary>
    public class SearchDataSource : RecyclerView.Adapter
    {
        /// <summary>
        /// Holds the item that was bound first and then never changes; its SelectedSearchContent
        /// command handles taps on every tile.
        /// </summary>
        public SearchContent searchPageVM;
        public ContentSearchGridViewRenderer contentTileView;

        public SearchDataSource(ContentSearchGridViewRenderer tileView)
        {
            contentTileView = tileView;
        }

        /// <summary>
        /// Returns the position itself, so each position is its own view type and a holder is
        /// reused only for the same position; OnCreateViewHolder therefore runs for each new
        /// position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }
        /// <summary>
        /// Casts and copies the whole ItemsSource each time the list asks for the count; an item
        /// that is not a SearchContent throws here.
        /// </summary>
        public override int ItemCount => contentTileView.Element.ItemsSource.Cast<SearchContent>().ToArray().Count();

        /// <summary>
        /// Inflates ContentSearchGridRow and caches its two images, two centre icons and two
        /// buttons in the holder. Both buttons share ContentTile_Click, which tells the tiles apart
        /// by the button Tag set in OnBindViewHolder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = global::Android.Views.LayoutInflater.From(parent.Context).
            Inflate(Resource.Layout.ContentSearchGridRow, parent, false);

            SearchTileViewHolder contentTilesVh = new SearchTileViewHolder(itemView);
            contentTilesVh.UpImage = itemView.FindViewById<ImageViewAsync>(Resource.Id.ivThumImageSrc);
            contentTilesVh.UpImage.SetBackgroundResource(Resource.Drawable.rounded_background);
            contentTilesVh.DownImage = itemView.FindViewById<ImageViewAsync>(Resource.Id.ivThumImageDownSrc);
            contentTilesVh.DownImage.SetBackgroundResource(Resource.Drawable.rounded_background);
            contentTilesVh.UpCenterButton = itemView.FindViewById<ImageViewAsync>(Resource.Id.ivUpCenterImage);
            contentTilesVh.DownCenterButton = itemView.FindViewById<ImageViewAsync>(Resource.Id.ivDownCenterImage);
            contentTilesVh.DownImage = itemView.FindViewById<ImageViewAsync>(Resource.Id.ivThumImageDownSrc);
            contentTilesVh.DownImage.SetBackgroundResource(Resource.Drawable.rounded_background);
            contentTilesVh.UpButton = itemView.FindViewById<Android.Widget.Button>(Resource.Id.btnUpImageTile);
            contentTilesVh.UpButton.Click += ContentTile_Click;
            contentTilesVh.DownButton = itemView.FindViewById<Android.Widget.Button>(Resource.Id.btnDownImageTile);
            contentTilesVh.DownButton.Click += ContentTile_Click;

            return contentTilesVh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var homeHolder = holder as SearchTileViewHolder;
            // Takes the item at this position from a fresh array of ItemsSource, so it reflects
            // the collection at bind time.
            var item = contentTileView.Element.ItemsSource.Cast<SearchContent>().ToArray()[position];
            if (searchPageVM == null)
            {
                searchPageVM = item;
            }

            if (!string.IsNullOrEmpty(item.UpImage))
            {
                // Up to 3 retries 200 ms apart; the bitmap is downsampled to 267x150, and the
                // compiled PlaceholderTile.png shows while loading and on error.
                ImageService.Instance.LoadUrl(item.UpImage).Retry(3, 200)
                    .DownSample(267, 150)
                    .LoadingPlaceholder("PlaceholderTile.png", FFImageLoading.Work.ImageSource.CompiledResource)
                    .ErrorPlaceholder("PlaceholderTile.png", FFImageLoading.Work.ImageSource.CompiledResource)
                    .Into(homeHolder.UpImage);
                // The image and its button both carry the item's id; ContentTile_Click reads it
                // from the button.
                homeHolder.UpImage.Tag = item.UpImageID;
                homeHolder.UpButton.Tag = item.UpImageID;
                SetUpCenterImageControl(item, homeHolder.UpCenterButton);
            }
            else
            {
                // With no up image URL, the placeholder name itself is loaded in its place, but
                // the tag and centre icon are still set, so the upper tile is still tappable.
                ImageService.Instance.LoadUrl("PlaceholderTile.png").Retry(3, 200)
                    .DownSample(267, 150)
                    .LoadingPlaceholder("PlaceholderTile.png", FFImageLoading.Work.ImageSource.CompiledResource)
                    .ErrorPlaceholder("PlaceholderTile.png", FFImageLoading.Work.ImageSource.CompiledResource)
                    .Into(homeHolder.UpImage);
                homeHolder.UpImage.Tag = item.UpImageID;
                homeHolder.UpButton.Tag = item.UpImageID;
                SetUpCenterImageControl(item, homeHolder.UpCenterButton);
            }
            // The lower tile is optional. Without a down image, its three views are made
            // Invisible, which keeps their layout space, and no image or tag is set.
            if (!string.IsNullOrEmpty(item.DownImage))
            {
                homeHolder.DownImage.Visibility = ViewStates.Visible;
                homeHolder.DownButton.Visibility = ViewStates.Visible;
                homeHolder.DownCenterButton.Visibility = ViewStates.Visible;
                // Downsampled to 267x160, slightly taller than the upper tile's 267x150.
                ImageService.Instance.LoadUrl(item.DownImage).Retry(3, 200)
                    .DownSample(267, 160)
                    .LoadingPlaceholder("PlaceholderTile.png", FFImageLoading.Work.ImageSource.CompiledResource)
                    .ErrorPlaceholder("PlaceholderTile.png", FFImageLoading.Work.ImageSource.CompiledResource)
                    .Into(homeHolder.DownImage);
                homeHolder.DownImage.Tag = item.DownImageID;
                homeHolder.DownButton.Tag = item.DownImageID;
                SetDownCenterImageControl(item, homeHolder.DownCenterButton);
            }
            else
            {
                homeHolder.DownImage.Visibility = ViewStates.Invisible;
                homeHolder.DownButton.Visibility = ViewStates.Invisible;
                homeHolder.DownCenterButton.Visibility = ViewStates.Invisible;
            }
        }
        /// <summary>
        /// Maps the item's centre-image file name to a drawable; any other name, including null,
        /// falls to the default play button.
        /// </summary>
        private void SetDownCenterImageControl(SearchContent item, ImageViewAsync CenterButton)
        {
            switch (item.DownCenterImage)
            {
                case "PlayButton.png":
                    CenterButton.SetImageResource(Resource.Drawable.PlayButton);
                    break;
                case "gameicon.png":
                    CenterButton.SetImageResource(Resource.Drawable.gameicon);
                    break;
                case "audioicon.png":
                    CenterButton.SetImageResource(Resource.Drawable.audioicon);
                    break;
                default:
                    CenterButton.SetImageResource(Resource.Drawable.PlayButton);
                    break;
            }
        }
        /// <summary>
        /// Same mapping as SetDownCenterImageControl, applied to UpCenterImage.
        /// </summary>
        private void SetUpCenterImageControl(SearchContent item, ImageViewAsync CenterButton)
        {
            switch (item.UpCenterImage)
            {
                case "PlayButton.png":
                    CenterButton.SetImageResource(Resource.Drawable.PlayButton);
                    break;
                case "gameicon.png":
                    CenterButton.SetImageResource(Resource.Drawable.gameicon);
                    break;
                case "audioicon.png":
                    CenterButton.SetImageResource(Resource.Drawable.audioicon);
                    break;
                default:
                    CenterButton.SetImageResource(Resource.Drawable.PlayButton);
                    break;
            }
        }
        /// <summary>
        /// Runs searchPageVM's SelectedSearchContent command with the tapped button's Tag as text.
        /// A tap before any bind leaves searchPageVM null, and that exception, like any other here,
        /// ends in the empty catch.
        /// </summary>
        private void ContentTile_Click(object sender, EventArgs e)
        {
            try
            {
                var imageButton = sender as Android.Widget.Button;
                if (imageButton.Tag != null)
                {
                    if (searchPageVM.SelectedSearchContent != null)
                    {
                        searchPageVM.SelectedSearchContent.Execute(imageButton.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

    }

    /// <summary>
    /// Caches a row's child views so binding does not search the row again; SearchTile is the
    /// inflated row itself.
    /// </summary>
    public class SearchTileViewHolder : RecyclerView.ViewHolder
    {
        public AView SearchTile { set; get; }
        public ImageViewAsync UpImage { set; get; }
        public ImageViewAsync DownImage { set; get; }
        public ImageViewAsync UpCenterButton { set; get; }
        public ImageViewAsync DownCenterButton { set; get; }
        public Android.Widget.Button UpButton { set; get; }
        public Android.Widget.Button DownButton { set; get; }
        public SearchTileViewHolder(AView itemView) : base(itemView) => SearchTile = itemView;
    }

    /// <summary>
    /// Endless-scroll pager: after each rightward scroll it counts the items and asks for the next
    /// page once the last loaded item is on screen.
    /// </summary>
    public class SearchGridViewScrollListener : RecyclerView.OnScrollListener
    {
        private ContentSearchGridView _gridView;
        private ScrollRecyclerView _recyclerView;
        /// <summary>
        /// previousTotal holds the item count last seen to grow; loading stays true from a page
        /// request until the count grows past it. It starts true, so the first count seen only sets
        /// the baseline.
        /// </summary>
        private int pastVisiblesItems, visibleItemCount, totalItemCount, previousTotal = 0;
        private bool loading = true;
        public SearchGridViewScrollListener(ContentSearchGridView gridView, ScrollRecyclerView recyclerView)
        {
            _gridView = gridView;
            _recyclerView = recyclerView;
        }
        public override async void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // The results scroll sideways on both: the check runs when dx is positive.
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
            {
                // A new layout resets the paging state here too, so a new search pages again.
                if (dx == 0)
                {
                    InitOnScrolled();
                }
                if (dx > 0)
                {
                    await LoadMoreContent();
                }
            }
            else
            {
                // Same reset and load steps as on tablets.
                if (dx == 0)
                {
                    InitOnScrolled();
                }
                if (dx > 0)
                {
                    await LoadMoreContent();
                }
            }
        }

        /// <summary>
        /// Example: 10 items loaded with loading true and previousTotal 0. The first scroll sees 10
        /// &gt; 0, so it clears loading and stores 10. If 4 children are attached and the first
        /// visible position is 6, then 4 + 6 &gt;= 10 sets loading and fetches a page. When a later
        /// scroll sees 15 items, 15 &gt; 10 clears loading again.
        /// </summary>
        private async Task LoadMoreContent()
        {
            visibleItemCount = _recyclerView.ChildCount;
            // Casts to LinearLayoutManager, which is what OnElementChanged installs.
            totalItemCount = ((_recyclerView.GetLayoutManager() as LinearLayoutManager)).ItemCount;
            pastVisiblesItems = (_recyclerView.GetLayoutManager() as LinearLayoutManager).FindFirstVisibleItemPosition();

            if (loading)
            {
                if (totalItemCount > previousTotal)
                {
                    loading = false;
                    previousTotal = totalItemCount;
                }
            }

            // End-of-list test. If a fetch adds no items, loading stays true and no further page
            // is asked for until InitOnScrolled resets the state.
            if (!loading && (visibleItemCount + pastVisiblesItems) >= totalItemCount)
            {
                loading = true;
                // Paging goes through the first SearchContent in ItemsSource; an empty collection
                // throws at index 0.
                await ((SearchContent)_gridView.ItemsSource.Cast<SearchContent>().ToArray()[0]).GetPagedContent();
            }
        }
        /// <summary>
        /// Returns to the starting state, so the next scroll records the current count as a new
        /// baseline.
        /// </summary>
        public void InitOnScrolled()
        {
            loading = true;
            pastVisiblesItems = visibleItemCount = totalItemCount = previousTotal = 0;
        }
    }
}
