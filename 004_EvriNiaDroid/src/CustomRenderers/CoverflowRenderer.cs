using System.Collections.ObjectModel;
using System.ComponentModel;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ViewPager = Android.Support.V4.View.ViewPager;

[assembly: ExportRenderer(typeof(Coverflow), typeof(CoverflowRenderer))]

namespace EvriNia.Droid.CustomRenderers
{
    /// <summary>
    /// Shows the tablet's Coverflow as a cover-flow pager built in code (CoverFlowContainer's
    /// Initialize), paged by SampleCoverFlowAdapter; the phone's CoverflowMobile has its own renderer.
    /// </summary>
    public class CoverflowRenderer : ViewRenderer
    {
        private ViewPager pager;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;

            // The transformer reads these when the pager is created: the pages beside the
            // selected one overlap it, smaller and fainter, up to two on each side.
            CoverFlowPager.listSpacing = -(int)global::Android.Util.TypedValue.ApplyDimension(global::Android.Util.ComplexUnitType.Dip, 120f, Context.Resources.DisplayMetrics);
            CoverFlowPager.selectedSpacing = 0;
            CoverFlowPager.rotateFactor = 0f;
            CoverFlowPager.rotateLimit = 0f;
            CoverFlowPager.scaleFactor = 0.3f;
            CoverFlowPager.alphaFactor = 0.3f;
            CoverFlowPager.gravityFactor = 0f;
            CoverFlowPager.listRadius = 1f;
            CoverFlowPager.visibleIndex = 2;

            var container = new CoverFlowContainer(Context);
            container.AddView(new CoverFlowViewPager(Context, null));
            container.Initialize();
            pager = container.getViewPager();
            ShowItems();
            SetNativeControl(container);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == nameof(Coverflow.SelectedItem))
                pager.SetCurrentItem(((Coverflow)Element).SelectedItem, true);
            if (e.PropertyName == nameof(Coverflow.ItemsSource))
                ShowItems();
        }

        private void ShowItems()
        {
            pager.Adapter = new SampleCoverFlowAdapter(Context, (ObservableCollection<ImageItemsViewModel>)((Coverflow)Element).ItemsSource);
            pager.OffscreenPageLimit = pager.Adapter.Count;
        }
    }
}
