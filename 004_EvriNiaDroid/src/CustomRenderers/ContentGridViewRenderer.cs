/*
 * Android renderer that shows a ContentGridView as a RecyclerView of content tiles. On tablets the
 * list scrolls horizontally, and on other devices vertically. The adapter (DataSource) reads tiles
 * directly from the element's ItemsSource. The renderer listens to that collection's
 * CollectionChanged event, so any change causes a full data-set refresh. A GridViewScrollListener
 * on the same RecyclerView requests further pages as the user nears the end. On disposal the
 * renderer unsubscribes, evicts each tile's resized images from Picasso's cache, and releases the
 * native view and adapter.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Square.Picasso;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static EvriNia.DAL.Models.ApplicationContext;

[assembly: ExportRenderer(typeof(ContentGridView), typeof(ContentGridViewRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class ContentGridViewRenderer : ViewRenderer<ContentGridView, RecyclerView>
    {
        ScrollRecyclerView _gallery;
        private Context context;
        private DataSource _source;
        private ContentGridView formView;
        public ContentGridViewRenderer(Context context) : base(context)
        {
            this.context = context;
        }
        /// <summary>
        /// Creates the adapter on first access and passes this renderer in, so the adapter can
        /// reach Element.ItemsSource for counts and binding.
        /// </summary>
        DataSource Source => _source ?? (_source = new DataSource(this));

        protected override void OnElementChanged(ElementChangedEventArgs<ContentGridView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _gallery = new ScrollRecyclerView(context);

                // Tablets get a horizontal list with a minimum height of the element's ItemHeight
                // and a minimum width of 250. Other devices get a vertical list whose minimum
                // width is ItemWidth.
                if (DeviceType == DeviceStyle.Tablet)
                {
                    LinearLayoutManager lLayout = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
                    lLayout.Orientation = LinearLayoutManager.Horizontal;
                    _gallery.SetLayoutManager(lLayout);

                    _gallery.SetMinimumHeight(System.Convert.ToInt32(Element.ItemHeight));
                    _gallery.SetMinimumWidth(250);
                }
                else
                {
                    LinearLayoutManager lLayout = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
                    lLayout.Orientation = LinearLayoutManager.Vertical;
                    _gallery.SetLayoutManager(lLayout);
                    int width = System.Convert.ToInt32(Element.ItemWidth);
                    _gallery.SetMinimumWidth(System.Convert.ToInt32(Element.ItemWidth));
                }

                // With no item animator, the full refreshes from NotifyDataSetChanged redraw
                // without change animations.
                _gallery.SetItemAnimator(null);
                // Tells RecyclerView that changes to the items do not change the size of the
                // RecyclerView itself.
                _gallery.HasFixedSize = true;
                _gallery.HorizontalScrollBarEnabled = true;
                _gallery.VerticalScrollBarEnabled = false;
                UpdatePadding();

                // The listener receives both the element and this RecyclerView. It reads item
                // counts from the RecyclerView and asks the element's items for more pages.
                GridViewScrollListener onScroll = new GridViewScrollListener(Element, _gallery);
                _gallery.AddOnScrollListener(onScroll);

                // Subscribes to the current collection before the adapter is attached, so changes
                // made from this point on refresh the list.
                Bind(e.NewElement);
                formView = e.NewElement;
                _gallery.SetAdapter(Source);
                _gallery.SetClipToPadding(true);
                SetNativeControl(_gallery);
            }
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // Padding is applied again on every size change, using the same fixed one-pixel top
            // inset.
            UpdatePadding();
        }

        void UpdatePadding()
        {
            _gallery.SetPadding(0, 1, 0, 0);
        }

        /// <summary>
        /// Only the element is null-checked, so ItemsSource must already be set when this runs.
        /// </summary>
        private void Bind(ContentGridView newElement)
        {
            if (newElement != null)
            {
                newElement.ItemsSource.CollectionChanged += DataCollectionChanged;
            }
        }

        /// <summary>
        /// Paired with ElementPropertyChanged. It unsubscribes from the outgoing collection before
        /// ItemsSource is replaced, so the old collection no longer refreshes this adapter.
        /// </summary>
        void ElementPropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {
            
            if ( e.PropertyName == nameof(Element.ItemsSource))
            {
                Element.ItemsSource.CollectionChanged -= DataCollectionChanged;
            }
        }

        /// <summary>
        /// Ignores the event details and refreshes the whole adapter for any add, remove, move or
        /// reset.
        /// </summary>
        void DataCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Source.NotifyDataSetChanged();
        }

        /// <summary>
        /// Subscribes to the new collection after ItemsSource has been replaced. This completes the
        /// swap that ElementPropertyChanging started.
        /// </summary>
        void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Element.ItemsSource))
            {
                Element.ItemsSource.CollectionChanged += DataCollectionChanged;
            }
        }

        /// <summary>
        /// All cleanup runs in a try block whose catch ignores the exception. A failure at any step
        /// silently skips the steps after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
                formView.ItemsSource.CollectionChanged -= DataCollectionChanged;
                // Invalidates the same 180x180 resize URLs that the adapter loads, so both cached
                // images of every tile are evicted.
                foreach (ContentTileViewModel contentTile in formView.ItemsSource)
                {
                    (global::Square.Picasso.Picasso.With(Android.App.Application.Context)).Invalidate(BackendUtility.GetResizeURL(contentTile.UpImage, 180, 180));
                    (global::Square.Picasso.Picasso.With(Android.App.Application.Context)).Invalidate(BackendUtility.GetResizeURL(contentTile.DownImage, 180, 180));
                }
                (global::Square.Picasso.Picasso.With(Android.App.Application.Context)).Dispose();
                _gallery.Dispose();
                _source.Dispose();
                _gallery = null;
                _source = null;
                formView = null;
                // After the references are dropped, forces a full blocking collection of
                // generation 2 and then collects generation 1.
                GC.Collect(2, GCCollectionMode.Forced);
                GC.Collect(1);
            }
            catch (Exception ex)
            {
            }
        }

    }
}
