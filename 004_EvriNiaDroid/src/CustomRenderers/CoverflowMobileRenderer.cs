/*
 * Renders a CoverflowMobile element as a rotated ViewPager cover flow fed by the element's
 * ObservableCollection of ImageItemsViewModel. When an element arrives, it sets the static
 * CoverFlowPager tuning values, inflates the container layout, takes its ViewPager and attaches a
 * SampleCoverFlowAdapterMobile. Property changes then drive the pager: SelectedItem moves it to
 * that page, and a new ItemsSource replaces the adapter. Dispose releases the pager and adapter,
 * clears FFImageLoading cache entries for each item's image and forces garbage collection.
 */
using Android.Content;
using FFImageLoading;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(CoverflowMobile), typeof(CoverflowMobileRenderer))]

namespace EvriNia.Droid.CustomRenderers
{
    public class CoverflowMobileRenderer : ViewRenderer
    {
        private Context context;
        private CoverflowMobile viewelement;
        private Android.Support.V4.View.ViewPager pager;
        private SampleCoverFlowAdapterMobile _source;

        /// <summary>
        /// The adapter receives the pager when it is built, so it must first be read after pager is
        /// assigned, as OnElementChanged does; ItemsSource must be an ObservableCollection of
        /// ImageItemsViewModel, or the cast throws.
        /// </summary>
        private SampleCoverFlowAdapterMobile Source => _source ?? (_source = new SampleCoverFlowAdapterMobile(context, (ObservableCollection<ImageItemsViewModel>)viewelement.ItemsSource, pager));

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            context = Android.App.Application.Context;
            viewelement = (CoverflowMobile)e.NewElement;
            // Converts 176 dp to pixels for the screen density: at density 2.0 that is 352, so
            // listSpacing becomes -352.
            int pixels = 176;
            int someDPvalue = (int)global::Android.Util.TypedValue.ApplyDimension(global::Android.Util.ComplexUnitType.Dip,
                                    (float)pixels, base.Context.Resources.DisplayMetrics);
            // Set through the type name, so these values apply to CoverFlowPager as a whole, not
            // to this pager alone.
            CoverFlowPager.listSpacing = -someDPvalue;
            CoverFlowPager.selectedSpacing = 0;
            CoverFlowPager.rotateFactor = 1f;
            CoverFlowPager.rotateLimit = 1f;
            CoverFlowPager.scaleFactor = 0.3f;
            CoverFlowPager.alphaFactor = 0.3f;
            CoverFlowPager.gravityFactor = -5f;
            CoverFlowPager.listRadius = 2f;
            CoverFlowPager.visibleIndex = 4;

            AView view = Android.Views.LayoutInflater.From(context).Inflate(Resource.Drawable.CoverflowMobile, null);
            CoverFlowContainer mContainer = (CoverFlowContainer)view.FindViewById(Resource.Id.CoverFlowContainer);
            pager = mContainer.getViewPager();
            pager.Rotation = 90f;
            Android.Support.V4.View.PagerAdapter PgrAdp = Source;
            pager.Adapter = PgrAdp;
            // With the offscreen limit equal to the page count, every page stays created.
            pager.OffscreenPageLimit = PgrAdp.Count;
            pager.SetClipChildren(false);
            SetNativeControl(view);
        }

        protected override async void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == "SelectedItem")
            {
                pager.SetCurrentItem(viewelement.SelectedItem, true);
            }
            if (e.PropertyName == "ItemsSource")
            {
                // Built directly rather than through Source, so _source keeps the first adapter,
                // and that one is what Dispose disposes.
                pager.Adapter = new SampleCoverFlowAdapterMobile(context, (ObservableCollection<ImageItemsViewModel>)viewelement.ItemsSource, pager);
                pager.OffscreenPageLimit = pager.Adapter.Count;
                pager.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            pager?.Dispose();
            _source?.Dispose();

            if (viewelement?.ItemsSource != null)
            {
                foreach (ImageItemsViewModel item in viewelement.ItemsSource)
                {
                    ImageService.Instance.InvalidateCacheEntryAsync(item.ImageSource, FFImageLoading.Cache.CacheType.All);
                }
            }

            _source = null;
            pager = null;
            viewelement = null;
            // Forced blocking generation 2 collection, then generation 1, after the references are
            // cleared.
            System.GC.Collect(2, GCCollectionMode.Forced);
            System.GC.Collect(1);
        }
    }
}
