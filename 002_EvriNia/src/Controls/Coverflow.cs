/*
 * Holds the items and the selected index as one-way bindable properties, which the phone subclass
 * inherits unchanged.
 */
using System.Collections;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Cover flow of the episode images (tablet); SelectedItem is the index of the image shown.
    /// </summary>
    public class Coverflow : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(Coverflow), null,
            BindingMode.OneWay);

        /// <summary>
        /// Defaults to 0, the first item. Because the binding is one-way, a value set on the view
        /// itself is not pushed back to the view model's source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(int), typeof(Coverflow), 0,
            BindingMode.OneWay);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedItem
        {
            get { return (int)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
    }
}
