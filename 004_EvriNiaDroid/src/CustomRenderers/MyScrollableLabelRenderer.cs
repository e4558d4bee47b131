/*
 * Renders MyScrollableLabel as a single-line Android TextView whose text scrolls as a marquee.
 * OnElementChanged applies the element's font file, size, optional shadow and line limit. Later
 * changes to IsVisible or IsScrollable apply the marquee settings again.
 */
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using System.ComponentModel;

using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MyScrollableLabel), typeof(MyScrollableLabelRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class MyScrollableLabelRenderer : LabelRenderer
    {
        MyScrollableLabel mylabel;
        TextView label;
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {

            if (e.NewElement == null)
            {
                return;
            }
            // Element values are read before base.OnElementChanged creates the native control;
            // label keeps that control for SetIsScrollable.
            mylabel = (MyScrollableLabel)e.NewElement;
            var fontFamily = mylabel.FontType + ".ttf";
            float fontSize = (float)mylabel.FontSize;
            base.OnElementChanged(e);
            label = Control;
            Typeface typeFace = Typeface.CreateFromAsset(Forms.Context.Assets, fontFamily);
            // A shadow with radius 8 and no offset draws a WhiteSmoke glow around the text.
            if (mylabel.Shadow)
            {
                label.SetShadowLayer(8, 0, 0, Android.Graphics.Color.WhiteSmoke);
            }
            label.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
            label.Typeface = typeFace;
            this.SetIsScrollable();
            // Runs after SetIsScrollable, so a positive LineCount replaces its one-line limit with
            // LineCount and its marquee ellipsis with an end ellipsis. A later IsVisible or
            // IsScrollable change puts the marquee settings back.
            if (mylabel.LineCount > 0)
            {
                label.SetMaxLines(mylabel.LineCount);
                label.Ellipsize = TextUtils.TruncateAt.End;
            }
        }

        /// <summary>
        /// Android only animates a marquee on a selected or focused TextView, so Selected is set to
        /// true, and the marquee repeats 10 times. These settings apply whatever value IsScrollable
        /// holds, and they replace any LineCount limit.
        /// </summary>
        void SetIsScrollable()
        {
            label.SetPadding(10, 0, 10, 0);
            label.SetMaxLines(1);
            label.SetSingleLine(true);
            label.Focusable = true;
            label.FocusableInTouchMode = false;
            label.HorizontalScrollBarEnabled = false;
            label.Ellipsize = global::Android.Text.TextUtils.TruncateAt.Marquee;
            label.SetMarqueeRepeatLimit(10);
            label.Selected = true;
            label.Visibility = ViewStates.Visible;
            label.FindFocus();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Text is copied directly to the native view after the base update.
            if (e.PropertyName == "Text")
            {
                Control.Text = Element.Text;
            }
            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                this.SetIsScrollable();
            }
            if (e.PropertyName == MyScrollableLabel.IsScrollableProperty.PropertyName)
            {
                this.SetIsScrollable();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
