/*
 * RecyclerView subclass that makes the protected scroll-offset computations public, so that code
 * outside the view can read how far the list has scrolled along either axis.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;

namespace EvriNia.Droid.CustomRenderers
{
    public class ScrollRecyclerView : RecyclerView
    {
        /// <summary>
        /// Constructor the runtime uses to wrap an existing Java instance.
        /// </summary>
        public ScrollRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ScrollRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public ScrollRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ScrollRecyclerView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Returns RecyclerView's own vertical offset computation, which it delegates to its layout
        /// manager.
        /// </summary>
        public int GetVerticalScrollOffset()
        {
            return ComputeVerticalScrollOffset();
        }

        public int GetHorizontalScrollOffset()
        {
            return ComputeHorizontalScrollOffset();
        }
    }
}
