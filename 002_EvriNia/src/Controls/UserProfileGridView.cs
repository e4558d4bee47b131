using System.Collections.ObjectModel;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Grid of the account's profiles; the renderer reloads it whenever ItemsSource is replaced.
    /// </summary>
    public class UserProfileGridView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(ObservableCollection<CustomProfileList>), typeof(UserProfileGridView), null,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create("ItemHeight", typeof(double), typeof(UserProfileGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemWidthProperty =
            BindableProperty.Create("ItemWidth", typeof(double), typeof(UserProfileGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty RowSpacingProperty =
            BindableProperty.Create("RowSpacing", typeof(double), typeof(UserProfileGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty ColumnSpacingProperty =
            BindableProperty.Create("ColumnSpacing", typeof(double), typeof(UserProfileGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(UserProfileGridView), default(Thickness),
            BindingMode.OneWay);

        public ObservableCollection<CustomProfileList> ItemsSource
        {
            get { return (ObservableCollection<CustomProfileList>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        public double ItemWidth
        {
            get { return (double)GetValue(ItemWidthProperty); }
            set { SetValue(ItemWidthProperty, value); }
        }

        public double RowSpacing
        {
            get { return (double)GetValue(RowSpacingProperty); }
            set { SetValue(RowSpacingProperty, value); }
        }

        public double ColumnSpacing
        {
            get { return (double)GetValue(ColumnSpacingProperty); }
            set { SetValue(ColumnSpacingProperty, value); }
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
