// Stand-in for the Android Support library's bindings (not served): Android.Support.V7.Widget (RecyclerView,
// its adapter, view holder, decorations, scroll listener and LinearLayoutManager), Android.Support.V4.View
// (ViewPager's page listeners and transformer, PagerAdapter), Android.Support.V4.Content (ContextCompat)
// and Android.Support.Design.Widget (TextInputLayout). Plain: nothing is drawn and the screen has no size,
// so a layout pass (posted to the main thread, as Android lays out on its next frame) shows every item: a
// list binds a view holder for each of its adapter's items, a pager instantiates its pages within the
// offscreen limit and transforms them; what the app sets (adapter, layout manager, listeners, current
// item, hint) is kept.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        LayoutManager layout;
        Adapter adapter;
        bool layoutPosted;

        public RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context) { }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context) { }

        public RecyclerView(Context context) : base(context) { }

        public bool HasFixedSize { get; set; }

        public ItemAnimator Animator { get; private set; }

        public void SetLayoutManager(LayoutManager layout)
        {
            this.layout = layout;
            layout.RecyclerView = this;
        }

        public LayoutManager GetLayoutManager() => layout;

        public void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
            adapter.RecyclerView = this;
            holders.Clear();
            RequestItemsLayout();
        }

        public Adapter GetAdapter() => adapter;

        public void SetItemAnimator(ItemAnimator animator) { Animator = animator; }

        public void AddOnScrollListener(OnScrollListener listener) { scrollListeners.Add(listener); }

        public void AddItemDecoration(ItemDecoration decor) { decorations.Add(decor); }

        /// <summary>Nothing is drawn, so nothing is scrolled off the screen.</summary>
        public int ComputeVerticalScrollOffset() => 0;

        public int ComputeHorizontalScrollOffset() => 0;

        /// <summary>
        /// A finger's scroll to that item: the scroll listeners are told how far, along the layout
        /// manager's orientation.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
            var distance = Math.Max(1, position) * 100;
            var horizontal = (layout as LinearLayoutManager)?.Orientation == LinearLayoutManager.Horizontal;
            foreach (var listener in scrollListeners.ToArray())
                listener.OnScrolled(this, horizontal ? distance : 0, horizontal ? 0 : distance);
        }

        void RequestItemsLayout()
        {
            if (layoutPosted)
                return;
            layoutPosted = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(LayOutItems);
        }

        /// <summary>
        /// Every item shows: each position has a holder of its view type (one is created when it
        /// has none of that type) bound to it. A change in the items shown is told to the scroll
        /// listeners as a scroll of (0, 0), as Android does after a layout.
        /// </summary>
        void LayOutItems()
        {
            layoutPosted = false;
            var before = holders.Count;
            var count = adapter.ItemCount;
            holders.RemoveRange(Math.Min(count, holders.Count), Math.Max(0, holders.Count - count));
            for (var position = 0; position < count; position++)
            {
                var type = adapter.GetItemViewType(position);
                if (position == holders.Count || holders[position].ItemViewType != type)
                {
                    var holder = adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                    if (position == holders.Count)
                        holders.Add(holder);
                    else
                        holders[position] = holder;
                }
                adapter.OnBindViewHolder(holders[position], position);
            }
            RemoveAllViews();
            foreach (var holder in holders)
                AddView(holder.ItemView);
            if (count != before)
                foreach (var listener in scrollListeners.ToArray())
                    listener.OnScrolled(this, 0, 0);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() { RecyclerView?.RequestItemsLayout(); }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }

            public int ItemViewType { get; internal set; }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
                outRect.Left = outRect.Top = outRect.Right = outRect.Bottom = 0;
            }
        }

        public class State : Java.Lang.Object { }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
        }

        public abstract class ItemAnimator : Java.Lang.Object { }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            /// <summary>The items of the adapter of the list this manager lays out.</summary>
            public int ItemCount => RecyclerView?.adapter?.ItemCount ?? 0;
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }

        public int Orientation { get; set; }

        public bool SmoothScrollbarEnabled { get; set; } = true;

        /// <summary>Every item shows, from the first.</summary>
        public int FindFirstVisibleItemPosition() => RecyclerView.ChildCount > 0 ? 0 : RecyclerView.NoPosition;
    }
}

namespace Android.Support.V4.View
{
    public partial class ViewPager
    {
        readonly List<IOnPageChangeListener> pageChangeListeners = new List<IOnPageChangeListener>();
        readonly SortedDictionary<int, Java.Lang.Object> pages = new SortedDictionary<int, Java.Lang.Object>();
        PagerAdapter adapter;
        int offscreenPageLimit = 1, currentItem;
        bool populatePosted;

        public ViewPager(Context context, IAttributeSet attrs) : base(context) { }

        /// <summary>A new adapter's pages replace the old one's at the next layout.</summary>
        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                foreach (var page in pages)
                    adapter.DestroyItem(this, page.Key, page.Value);
                pages.Clear();
                adapter = value;
                RequestPopulate();
            }
        }

        public int OffscreenPageLimit
        {
            get => offscreenPageLimit;
            set { offscreenPageLimit = Math.Max(1, value); RequestPopulate(); }
        }

        public IPageTransformer PageTransformer { get; private set; }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>The page is selected (the page listeners are told) and the pages around it shown.</summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            item = Math.Max(0, Math.Min(item, (adapter?.Count ?? 1) - 1));
            if (item == currentItem)
                return;
            currentItem = item;
            foreach (var listener in pageChangeListeners.ToArray())
                listener.OnPageSelected(item);
            RequestPopulate();
        }

        void RequestPopulate()
        {
            if (populatePosted || adapter == null)
                return;
            populatePosted = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(Populate);
        }

        /// <summary>
        /// The pages within the offscreen limit of the current one are instantiated (the others
        /// destroyed), and the transformer places each by its distance from the current page.
        /// </summary>
        void Populate()
        {
            populatePosted = false;
            for (var position = 0; position < adapter.Count; position++)
            {
                var near = Math.Abs(position - currentItem) <= offscreenPageLimit;
                if (near && !pages.ContainsKey(position))
                    pages[position] = adapter.InstantiateItem(this, position);
                else if (!near && pages.Remove(position, out var page))
                    adapter.DestroyItem(this, position, page);
            }
            for (var i = 0; PageTransformer != null && i < ChildCount; i++)
            {
                var view = GetChildAt(i);
                foreach (var page in pages)
                    if (adapter.IsViewFromObject(view, page.Value))
                        PageTransformer.TransformPage(view, page.Key - currentItem);
            }
        }

        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer) { PageTransformer = transformer; }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) { pageChangeListeners.Add(listener); }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageScrollStateChanged(int state);
            void OnPageSelected(int position);
        }

        public interface IPageTransformer : IJavaObject
        {
            void TransformPage(Android.Views.View page, float position);
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>The package's drawable of that id (a drawable that draws nothing here).</summary>
        public static Drawable GetDrawable(Context context, int id) => new Drawable();
    }
}

namespace Android.Support.Design.Widget
{
    /// <summary>A layout holding an EditText whose hint floats above it.</summary>
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
            EditText = new EditText(context);
            AddView(EditText);
        }

        public EditText EditText { get; }
        public string Hint { get; set; }
        public Typeface Typeface { get; set; }
        public bool HintAnimationEnabled { get; set; } = true;
        public bool ErrorEnabled { get; set; }

        public void SetHintTextAppearance(int resId) { }

        public void SetErrorTextAppearance(int resId) { }
    }
}
