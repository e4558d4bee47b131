// Stand-in for Xfx.Controls' Android renderer (not served): XfxEntryRendererDroid, which shows an XfxEntry
// as a TextInputLayout (an EditText whose hint floats), and the Keyboard.ToNative extension that gives the
// input type of a Forms keyboard. Plain, as the other renderers here: the device draws no native view.
using Android.Content;
using Android.Support.Design.Widget;
using Android.Text;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Xfx.Controls.Droid.Renderers
{
    public class XfxEntryRendererDroid : ViewRenderer<XfxEntry, TextInputLayout>
    {
        public XfxEntryRendererDroid(Context context) : base(context) { }

        public XfxEntryRendererDroid() { }

        protected override TextInputLayout CreateNativeControl() => new TextInputLayout(Context);
    }
}

namespace Xfx.Controls.Droid.Extensions
{
    public static class KeyboardExtensions
    {
        public static InputTypes ToNative(this Keyboard input)
        {
            if (input == Keyboard.Email)
                return InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            if (input == Keyboard.Numeric)
                return InputTypes.ClassNumber;
            if (input == Keyboard.Telephone)
                return InputTypes.ClassPhone;
            if (input == Keyboard.Url)
                return InputTypes.ClassText | InputTypes.TextVariationUri;
            return InputTypes.ClassText;
        }
    }
}
