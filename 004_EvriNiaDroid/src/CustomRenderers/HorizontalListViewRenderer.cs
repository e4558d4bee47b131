/*
 * Whenever a new element is attached, OnElementChanged builds a fresh RecyclerView, while the
 * adapter behind Source is made once and reused across elements. The adapter is given this
 * renderer, so it reads the element and ListType through it. Changes to ItemsSource or ListType
 * only ask the adapter to rebind. Dispose releases both native objects and clears the fields.
 */
using System.ComponentModel;
using Android.Content;
using Android.Support.V7.Widget;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(HorizontalListView), typeof(HorizontalListViewRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    /// <summary>
    /// Hosts a HorizontalListView as a horizontal RecyclerView of buttons; ListType, taken from the
    /// element, picks the item layout and the model the adapter casts ItemsSource to.
    /// </summary>
    public class HorizontalListViewRenderer : ViewRenderer<HorizontalListView, RecyclerView>
    {
        RecyclerView _list;
        HorizontalListDataSource _source;

        public HorizontalListViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// The adapter is created on first read. If Dispose has cleared _source, the next read
        /// builds a new adapter.
        /// </summary>
        HorizontalListDataSource Source => _source ?? (_source = new HorizontalListDataSource(this));

        /// <summary>
        /// This is null while no element is attached, so the adapter has to cope with a null type.
        /// </summary>
        public string ListType => Element?.ListType;

        protected override void OnElementChanged(ElementChangedEventArgs<HorizontalListView> e)
        {
            base.OnElementChanged(e);

            // When the element is only removed, the old RecyclerView stays the native control
            // until Dispose runs.
            if (e.NewElement != null)
            {
                _list = new RecyclerView(Context);
                _list.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
                // With no item animator, rebinding after NotifyDataSetChanged shows the new
                // buttons at once, with no change animation.
                _list.SetItemAnimator(null);
                _list.HorizontalScrollBarEnabled = false;
                // Each item gets a gap of 20 from HorizontalSpaceItemDecoration.
                _list.AddItemDecoration(new HorizontalSpaceItemDecoration(20));
                _list.SetAdapter(Source);

                SetNativeControl(_list);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // A new source or list type rebinds every button.
            if (e.PropertyName == HorizontalListView.ItemsSourceProperty.PropertyName || e.PropertyName == HorizontalListView.ListTypeProperty.PropertyName)
            {
                Source.NotifyDataSetChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first, and then the list and adapter. The fields are
            // nulled so that no later call reaches a disposed object.
            base.Dispose(disposing);
            _list?.Dispose();
            _source?.Dispose();
            _list = null;
            _source = null;
        }
    }
}
