/*
 * Replaces the background of every FFImageLoading CachedImage in the app, because it registers for
 * that type itself. The new background is a shape with a 5px corner radius and a 5px blue border.
 */
using Android.Graphics.Drawables;
using FFImageLoading.Forms.Droid;
using EvriNia.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FFImageLoading.Forms.CachedImage), typeof(SearchTileRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class SearchTileRenderer : CachedImageRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<FFImageLoading.Forms.CachedImage> e)
        {
            base.OnElementChanged(e);
            // Only styles the image when an element is attached.
            if (e.NewElement != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetCornerRadius(5f);
                shape.SetStroke(5, Android.Graphics.Color.Blue);
                SetBackgroundDrawable(shape);
            }

        }
    }
}
