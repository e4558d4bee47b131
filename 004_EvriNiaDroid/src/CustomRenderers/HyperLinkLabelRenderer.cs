/*
 * Underlines the text of every HyperlinkLabel on Android by adding the underline paint flag to the
 * native text view.
 */
using Android.Graphics;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(HyperlinkLabel), typeof(HyperLinkLabelRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class HyperLinkLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // Runs only when the renderer receives its first element, so the flag is added once
            // per native control rather than on each element swap.
            if (e.OldElement == null)
            {
                Control.PaintFlags |= PaintFlags.UnderlineText;
            }
        }
    }
}
