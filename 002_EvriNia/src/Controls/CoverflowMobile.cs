using System.Collections;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Vertical cover flow of the episode images (phone); SelectedItem is the index of the page shown.
    /// </summary>
    public class CoverflowMobile : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(CoverflowMobile), null,
            BindingMode.OneWay);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(int), typeof(CoverflowMobile), 0,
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
