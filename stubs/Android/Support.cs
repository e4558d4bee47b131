// Stand-in for the Android Support library's bindings (not served): Android.Support.V7.Widget (RecyclerView,
// its adapter, view holder, decorations, scroll listener and LinearLayoutManager), Android.Support.V4.View
// (ViewPager's page listeners and transformer, PagerAdapter), Android.Support.V4.Content (ContextCompat)
// and Android.Support.Design.Widget (TextInputLayout). Plain: nothing is laid out or drawn, so a list has
// no visible item and a pager shows no page; what the app sets (adapter, layout manager, listeners,
// current item, hint) is kept.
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
        LayoutManager layout;
        Adapter adapter;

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

        public void SetAdapter(Adapter adapter) { this.adapter = adapter; }

        public Adapter GetAdapter() => adapter;

        public void SetItemAnimator(ItemAnimator animator) { Animator = animator; }

        public void AddOnScrollListener(OnScrollListener listener) { scrollListeners.Add(listener); }

        public void AddItemDecoration(ItemDecoration decor) { decorations.Add(decor); }

        /// <summary>Nothing is laid out, so nothing is scrolled.</summary>
        public int ComputeVerticalScrollOffset() => 0;

        public int ComputeHorizontalScrollOffset() => 0;

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() { }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }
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

        /// <summary>No item is laid out on this device.</summary>
        public int FindFirstVisibleItemPosition() => RecyclerView.NoPosition;
    }
}

namespace Android.Support.V4.View
{
    public partial class ViewPager
    {
        readonly List<IOnPageChangeListener> pageChangeListeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context, IAttributeSet attrs) : base(context) { }

        public PagerAdapter Adapter { get; set; }

        public int OffscreenPageLimit { get; set; } = 1;

        public IPageTransformer PageTransformer { get; private set; }

        public int CurrentItem { get; set; }

        public void SetCurrentItem(int item, bool smoothScroll) { CurrentItem = item; }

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
