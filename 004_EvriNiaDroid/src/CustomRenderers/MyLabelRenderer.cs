/*
 * Gives MyLabel controls a font loaded from the app assets, a size in scaled pixels, an optional
 * soft shadow, and either a one-line marquee or a line limit. Setup happens when the element
 * attaches. Later changes to visibility or IsScrollable reapply the marquee settings, and text
 * changes are copied to the native view.
 */
using Android.Content;
using Android.App;
using Android.Util;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using EvriNia.Controls;
using Android.Views;
using Android.Text;
using System.ComponentModel;
using EvriNia.Droid.CustomRenderers;

[assembly: ExportRenderer(typeof(MyLabel), typeof(MyLabelRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class MyLabelRenderer :LabelRenderer
    {

        public MyLabelRenderer(Context context) : base(context)
        {

        }

        MyLabel mylabel;
        TextView label;

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            if (e.NewElement == null)
            {
                return;
            }

            mylabel = (MyLabel)e.NewElement;

            // The asset name is FontType plus ".ttf", so "Roboto" becomes "Roboto.ttf"; a file of
            // that name must be among the app's assets.
            string fontType = mylabel.FontType + ".ttf";
            float fontSize = (float)mylabel.FontSize;
            base.OnElementChanged(e);

            // Control only exists after base.OnElementChanged, so everything that touches label
            // comes after it.
            label = Control;

            Typeface font = Typeface.CreateFromAsset(global::Xamarin.Forms.Forms.Context.Assets, fontType);

            if (mylabel.Shadow)
            {
                // Radius 8 with no offset puts an even glow around the text.
                label.SetShadowLayer(8, 0, 0, Android.Graphics.Color.WhiteSmoke);
            }
            label.SetTextSize(ComplexUnitType.Sp, fontSize);
            label.Typeface = font;

            SetIsScrollable();

            // This runs after SetIsScrollable, so with IsScrollable set and LineCount 3 the label
            // ends with three lines and an end ellipsis instead of the marquee.
            if (mylabel.LineCount > 0)
            {
                label.SetMaxLines(mylabel.LineCount);
                label.Ellipsize = TextUtils.TruncateAt.End;
            }
        }



        void SetIsScrollable()
        {
            if (mylabel.IsScrollable)
            {
                label.SetPadding(10, 0, 10, 0);
                label.SetMaxLines(1);
                label.SetSingleLine(true);
                label.Focusable = true;
                label.FocusableInTouchMode = false;
                label.HorizontalScrollBarEnabled = false;
                // The marquee animates only while the view is selected, hence Selected = true
                // below.
                label.Ellipsize = TextUtils.TruncateAt.Marquee;
                label.SetMarqueeRepeatLimit(10);
                label.Selected = true;
                label.Visibility = ViewStates.Visible;
                label.FindFocus();


            }
            else
            {
                label.ClearFocus();

            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "Text")
            {
                Control.Text = Element.Text;
            }

            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                SetIsScrollable();
            }

            if (e.PropertyName == MyLabel.IsScrollableProperty.PropertyName)
            {
                SetIsScrollable();
            }

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
