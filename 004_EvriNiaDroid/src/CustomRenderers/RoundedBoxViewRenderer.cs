/*
 * Hands RoundedBoxView drawing to the InitializeFrom and UpdateFrom helpers. A corner radius of
 * 127 is forced on the element before the first initialisation.
 */
using Android.Content;
using Android.Graphics;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;

[assembly: ExportRenderer(typeof(RoundedBoxView), typeof(RoundedBoxViewRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class RoundedBoxViewRenderer :
    ViewRenderer<RoundedBoxView, Android.Views.View>
    {
        public static void Init() { }

        /// <summary>
        /// Read through Element each time, so it follows the renderer's current element.
        /// </summary>
        RoundedBoxView _formControl => this.Element;

        protected override void OnElementChanged(ElementChangedEventArgs<RoundedBoxView> e)
        {
            base.OnElementChanged(e);

            // Overrides whatever radius the page set, before InitializeFrom reads it.
            _formControl.CornerRadius = 127;
            this.InitializeFrom(_formControl);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            this.UpdateFrom(_formControl, e.PropertyName);
        }
    }
}
