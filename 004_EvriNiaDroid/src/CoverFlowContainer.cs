/*
 * Frame layout that wraps a ViewPager held as its first child. Child clipping is turned off so
 * pages can be drawn outside the pager's bounds. Every touch the container receives is sent on to
 * the pager, shifted so the gesture seems to start at the container's centre. The container also
 * listens for page changes and redraws itself while a scroll is under way. OnFinishInflate or
 * Initialize must set mPager before prev, next or any touch is handled, since all three use it.
 */
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;
using Android.OS;
using Android.Views;
using System;
using Android.Content;

namespace EvriNia.Droid
{
    public class CoverFlowContainer : FrameLayout, ViewPager.IOnPageChangeListener
    {
        private ViewPager mPager;
        /// <summary>
        /// Half the width and half the height, set in OnSizeChanged; (0,0) until the first size
        /// change.
        /// </summary>
        private Point mCenter = new Point();
        /// <summary>
        /// Where the last Down event landed; it stays the reference point for every later event of
        /// that gesture.
        /// </summary>
        private Point mInitialTouch = new Point();
        /// <summary>
        /// True while the pager's scroll state is not idle, so OnPageScrolled invalidates only
        /// during dragging or settling.
        /// </summary>
        private bool mNeedsRedraw;

        public CoverFlowContainer(Context context) : base(context)
        {
            init();
        }

        public CoverFlowContainer(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }

        public void prev()
        {
            // Moves back one page unless already on page 0.
            if (mPager.CurrentItem > 0)
            {
                mPager.CurrentItem = mPager.CurrentItem - 1;
            }
        }

        /// <summary>
        /// Moves forward one page unless the current page is the last; the pager's adapter must be
        /// set, or reading its count fails.
        /// </summary>
        public void next()
        {
            // This compares against the adapter's page count.
            if (mPager.CurrentItem < mPager.Adapter.Count - 1)
            {
                mPager.CurrentItem = mPager.CurrentItem + 1;
            }
        }

        private void init()
        {
            // Lets the pager and its pages draw past their own bounds inside this layout.
            this.SetClipChildren(false);
            if ((int)Build.VERSION.SdkInt >= 11)
            {
                this.SetLayerType(LayerType.Software, null);
            }
        }


        protected override void OnFinishInflate()
        {
            try
            {
                // The first child must be a ViewPager; any exception from the cast or listener
                // call is caught and ignored, leaving mPager as it was.
                mPager = (ViewPager)this.GetChildAt(0);
                mPager.AddOnPageChangeListener(this);
            }
            catch (Exception ex)
            {
            }
        }




        public void Initialize()
        {
            try
            {
                // Same lookup as OnFinishInflate, for code that builds the container without
                // inflation.
                mPager = (ViewPager)this.GetChildAt(0);
                mPager.AddOnPageChangeListener(this);
            }
            catch (Exception ex)
            {
            }
        }

        public ViewPager getViewPager()
        {
            return mPager;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            // Example: a 1080×600 container puts the centre at (540,300).
            mCenter.X = w / 2;
            mCenter.Y = h / 2;
        }


        /// <summary>
        /// Every event is shifted by the offset from the first touch to the centre.
        /// The event is then passed on to the pager.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                mInitialTouch.X = (int)ev.GetX();
                mInitialTouch.Y = (int)ev.GetY();
            }
            // Trace with centre (540,300): Down at (100,50) shifts by (440,250), so a later Move
            // at (160,50) arrives at (600,300) and the pager sees a 60 px drag from its centre.
            ev.OffsetLocation(mCenter.X - mInitialTouch.X, mCenter.Y - mInitialTouch.Y);
            return mPager.DispatchTouchEvent(ev);
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            System.Console.WriteLine("OnPageScrolled  position:" + position.ToString() + "   positionOffset: " + positionOffset.ToString() + "  positionOffsetPixels" + positionOffsetPixels.ToString());
            if (mNeedsRedraw)
            {
                // Redraws the container so pages drawn outside the pager's bounds follow the
                // scroll.
                this.Invalidate();
            }
        }

        public void OnPageScrollStateChanged(int state)
        {
            System.Console.WriteLine("OnPageScrollStateChanged state:" + state.ToString());
            // State 0 is idle; any other value marks a drag or settle in progress.
            mNeedsRedraw = (state != 0);
        }

        public void OnPageSelected(int position)
        {
            System.Console.WriteLine("OnPageSelected state:" + position.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
