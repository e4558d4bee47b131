/*
 * Paints a vertical two-colour gradient behind each page of the GradientContentPage type. The
 * colours are copied from the page when the element is attached. DispatchDraw then fills the whole
 * canvas with them before the page's children draw.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;

[assembly: ExportRenderer(typeof(GradientContentPage), typeof(GradientContentPageRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    class GradientContentPageRenderer : PageRenderer
    {
        private Xamarin.Forms.Color StartColor;
        private Xamarin.Forms.Color EndColor;

        protected override void OnElementChanged(ElementChangedEventArgs<Page> page)
        {
            // Nothing is read when the renderer is detached from its page.
            if (page.NewElement == null)
            {
                return;
            }

            GradientContentPage contentPage = (GradientContentPage)page.NewElement;
            // Colours are captured once here, and DispatchDraw uses these copies.
            StartColor = contentPage.StartColor;
            EndColor = contentPage.EndColor;
            base.OnElementChanged(page);
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // The gradient runs from y=0 to the view's Height, so StartColor sits at the top edge
            // and EndColor at the bottom.
            var gradient = new LinearGradient(0, 0, 0, Height, StartColor.ToAndroid(), EndColor.ToAndroid(), Shader.TileMode.Mirror);
            var paint = new Paint()
            {
                Dither = true
            };

            paint.SetShader(gradient);
            canvas.DrawPaint(paint);

            // Called after the fill so child views paint over the gradient.
            base.DispatchDraw(canvas);
        }
    }

}
