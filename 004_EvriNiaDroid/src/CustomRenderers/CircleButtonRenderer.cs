/*
 * Android renderer registered for CircleButton. When a CircleButton receives its native Android
 * button, the renderer keeps a reference to the shared Forms element and replaces the button's
 * typeface with a font loaded from the app's assets. Dispose releases that reference.
 */
using Android.Content;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using Typeface = Android.Graphics.Typeface;

[assembly: ExportRenderer(typeof(CircleButton), typeof(CircleButtonRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class CircleButtonRenderer : global::Xamarin.Forms.Platform.Android.ButtonRenderer
    {
        private CircleButton roundedBtn;

        public CircleButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(global::Xamarin.Forms.Platform.Android.ElementChangedEventArgs<global::Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            // Keeps the element so that OnElementPropertyChanged can read its colors later.
            // Dispose sets it back to null.
            roundedBtn = (CircleButton)e.NewElement;

            var fontFamilyName = roundedBtn.FontFamily + ".ttf";
            var background = roundedBtn.BackgroundColor.ToAndroid();
            var stroke = roundedBtn.BorderColor.ToAndroid();

            // Control is the native button that the base renderer creates. The typeface is applied
            // only once that button exists.
            if (Control != null)
            {
                // The asset name is written out here, and Forms.Context supplies the asset manager
                // that the font is read from.
                var android_Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "TIMSans-Heavy.ttf");
                Control.Typeface = android_Typeface;
            }
        }


        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var fill = roundedBtn.BackgroundColor.ToAndroid();
            var stroke = roundedBtn.BorderColor.ToAndroid();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Drops the element reference after the base teardown, so the renderer no longer holds
            // the Forms button.
            roundedBtn = null;
        }
    }
}
