/*
 * Bindable layout settings for a grid of SearchContent results. It follows the same pattern as the
 * content tile grid, but has ColumnSpacing in place of Padding. Each static BindableProperty is
 * registered once for the type and wrapped by a CLR property that goes through GetValue and
 * SetValue. All of them bind one-way, so the view model drives the view and values set on the view
 * never flow back.
 */
using System.Collections.ObjectModel;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Grid of search results. The renderer follows ItemsSource's CollectionChanged and asks the
    /// items for the next page when scrolled to the end.
    /// </summary>
    public class ContentSearchGridView : View
    {
        /// <summary>
        /// Bindings must supply an ObservableCollection&lt;SearchContent&gt;. A null or unset
        /// source leaves the getter returning null.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(ObservableCollection<SearchContent>), typeof(ContentSearchGridView), null,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(ContentSearchGridView), null,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create("ItemHeight", typeof(double), typeof(ContentSearchGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemWidthProperty =
            BindableProperty.Create("ItemWidth", typeof(double), typeof(ContentSearchGridView), 0.0,
            BindingMode.OneWay);

        /// <summary>
        /// Both spacing values default to 0.0 and are read back as doubles. The literal must stay
        /// 0.0, because the (double) unbox in the getters fails on a boxed int.
        /// </summary>
        public static readonly BindableProperty RowSpacingProperty =
            BindableProperty.Create("RowSpacing", typeof(double), typeof(ContentSearchGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty ColumnSpacingProperty =
            BindableProperty.Create("ColumnSpacing", typeof(double), typeof(ContentSearchGridView), 0.0,
            BindingMode.OneWay);

        /// <summary>
        /// The first argument given to BindableProperty.Create ("ItemsSource" and so on) is the
        /// name that bindings and PropertyChanged use. It must stay equal to the wrapper's name
        /// whenever either one is renamed.
        /// </summary>
        public ObservableCollection<SearchContent> ItemsSource
        {
            get { return (ObservableCollection<SearchContent>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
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
    }
}
