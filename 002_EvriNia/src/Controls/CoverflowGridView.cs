/*
 * Bindable settings for a row of RecommendContent tiles: the items, a collapse flag, the tile size
 * and the padding. Each static BindableProperty is wrapped by a CLR property over GetValue and
 * SetValue, and all of them bind one-way from the view model.
 */
using System.Collections.ObjectModel;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Row of recommended contents. The renderer follows ItemsSource's CollectionChanged; while
    /// IsCollapse is set, taps on the tiles are ignored.
    /// </summary>
    public class CoverflowGridView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(ObservableCollection<RecommendContent>), typeof(CoverflowGridView), null,
            BindingMode.OneWay);

        /// <summary>
        /// Defaults to false, so taps are handled until a view model sets the flag. As with any
        /// BindableProperty, setting it to the value it already holds raises no PropertyChanged.
        /// </summary>
        public static readonly BindableProperty IsCollapseProperty =
            BindableProperty.Create("IsCollapse", typeof(bool), typeof(CoverflowGridView), false,
            BindingMode.OneWay);

        /// <summary>
        /// Both size properties default to 0.0 as doubles, which matches the (double) unbox in
        /// their getters.
        /// </summary>
        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create("ItemHeight", typeof(double), typeof(CoverflowGridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemWidthProperty =
            BindableProperty.Create("ItemWidth", typeof(double), typeof(CoverflowGridView), 0.0,
            BindingMode.OneWay);

        /// <summary>
        /// Declared here because View has no Padding. default(Thickness) leaves every side at zero.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(CoverflowGridView), default(Thickness),
            BindingMode.OneWay);

        public ObservableCollection<RecommendContent> ItemsSource
        {
            get { return (ObservableCollection<RecommendContent>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public bool IsCollapse
        {
            get { return (bool)GetValue(IsCollapseProperty); }
            set { SetValue(IsCollapseProperty, value); }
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

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
