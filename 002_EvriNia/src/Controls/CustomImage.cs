/*
 * Extends the Xamarin.Forms Image with a bindable string Text that defaults to null and binds
 * one-way unless set otherwise.
 */
using Xamarin.Forms;
namespace EvriNia.Controls
{
    public class CustomImage : Image
    {
        public static readonly BindableProperty TextProperty
            = BindableProperty.Create("Text", typeof(string), typeof(CustomImage), default(string), defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Reads and writes go through TextProperty, so bindings and styles see each change.
        /// </summary>
        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }
    }
}
