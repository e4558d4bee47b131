/*
 * Item decoration that puts a fixed gap before every item in a RecyclerView. It does this by
 * setting each item's left offset to the value given at construction.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace EvriNia.Droid.CustomRenderers
{
    public class HorizontalSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private int mHorizontalSpace;

        public HorizontalSpaceItemDecoration(int mVerticalSpaceHeight)
        {
            this.mHorizontalSpace = mVerticalSpaceHeight;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            // Only the left edge is set, so the first item is inset too.
            outRect.Left = mHorizontalSpace;
        }
    }
}
