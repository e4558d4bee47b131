using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace EvriNia.Droid
{
    /// <summary>
    /// Style listing view pager
    /// </summary>
    public class CoverFlowViewPager : ViewPager
    {
        Context _context;

        /*
       * Simple constructor calls the SetPageTransformer() method to impose the desired sliding behaviour
       * @param context:Context  The application's context, used by super()
       * @param attrs:IAttributeSet  The set of attributes, used by super()
       */
        public CoverFlowViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            // The transformer reads CoverFlowPager when it is constructed, so those values must
            // already be set.
            this.SetPageTransformer(false, new CoverFlowTransformer(_context));
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return base.OnInterceptTouchEvent(ev); 
        }
    }

}
