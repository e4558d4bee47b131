/*
 * Android renderer for CircularSeekBar. It inflates a layout that holds a SeekArc and sets the arc
 * up as a full circle. Progress is mirrored in both directions: arc changes are written into the
 * element's CircularSeekProgress bindable property, and changes to that property are pushed back
 * into the arc. Whenever progress changes, the renderer also tells its grandparent view not to
 * intercept touches, so dragging around the circle is not taken over by an enclosing view.
 */
using System;
using Android.App;
using Android.Views;
using SeekArc.Droid;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CircularSeekBar), typeof(CircularSeekBarRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class CircularSeekBarRenderer : ViewRenderer
    {
        SeekArc.Droid.SeekArc circularSeekBar;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                return;
            }
            var context = Android.App.Application.Context;

            global::Android.Views.View circleLayout = LayoutInflater.From(context).Inflate(Resource.Layout.slider, null);
            circularSeekBar = circleLayout.FindViewById<SeekArc.Droid.SeekArc>(Resource.Id.circularSeekBar1);

            // A start of 0 and a sweep of 360 degrees make the arc a closed circle.
            circularSeekBar.StartAngle = 0; 
            circularSeekBar.SweepAngle = 360; 
            circularSeekBar.ArcWidth = 7;
            circularSeekBar.ProgressWidth = 7;
            // The first handler is attached before Progress is set to 4 and the second one after.
            // Only the first handler can see that initial assignment, if the arc raises the event
            // for it.
            circularSeekBar.ProgressChanged += CircularSeekBar_ProgressChanged;
            circularSeekBar.Progress = 4;
            circularSeekBar.ProgressChanged += CircularSeekBar_ProgressChanged1;

            SetNativeControl(circleLayout);
        }

        private void CircularSeekBar_ProgressChanged1(object sender, SeekArcProgressChangedEventArgs e)
        {
            // Parent.Parent is this renderer's grandparent in the Android view tree. Asking it not
            // to intercept leaves the rest of the touch stream with the arc.
            Parent.Parent.RequestDisallowInterceptTouchEvent(true);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only this property is forwarded, and its name is matched as a literal string.
            if (e.PropertyName.Equals("CircularSeekProgress"))
            {
                // Setting Progress here may raise ProgressChanged, which writes the same value
                // back to the element through SetValueFromRenderer.
                circularSeekBar.Progress = ((CircularSeekBar)Element).CircularSeekProgress;
            }
        }

        /// <summary>
        /// Copies the arc's new progress into the bindable property from the native side, so
        /// bindings on CircularSeekProgress update.
        /// </summary>
        private void CircularSeekBar_ProgressChanged(object sender, global::SeekArc.Droid.SeekArcProgressChangedEventArgs e)
        {
            ((IElementController)Element).SetValueFromRenderer(CircularSeekBar.CircularSeekProgressProperty, e.Progress);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The null-conditional is needed because OnElementChanged returns early when there is
            // no new element, which leaves the arc unset.
            circularSeekBar?.Dispose();
            circularSeekBar = null;
        }
    }
}
