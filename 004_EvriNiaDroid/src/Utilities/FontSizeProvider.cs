using Xamarin.Forms;

namespace EvriNia.Droid.Utilities
{
    /// <summary>
    /// The platform's named font sizes, for native controls that set their text size themselves.
    /// </summary>
    public static class FontSizeProvider
    {
        public static double MediumFont => Device.GetNamedSize(NamedSize.Medium, typeof(Button));
    }
}
