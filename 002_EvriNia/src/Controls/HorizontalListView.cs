/*
 * Two one-way bindable properties, the items and a string tag naming their kind, each exposed
 * through a CLR wrapper over GetValue and SetValue.
 */
using System.Collections;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Horizontal strip of buttons; ListType says what ItemsSource holds: "Category" (Categories),
    /// "Agegroup" (TargetAudience), "DefaultOrderList" (DefaultsortOrder) or "SortList" (sortOrder).
    /// </summary>
    public class HorizontalListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(HorizontalListView), null,
            BindingMode.OneWay);

        /// <summary>
        /// Defaults to null. Nothing here checks the value against the four names in the summary,
        /// so a misspelt tag is stored as it is.
        /// </summary>
        public static readonly BindableProperty ListTypeProperty =
            BindableProperty.Create("ListType", typeof(string), typeof(HorizontalListView), default(string),
            BindingMode.OneWay);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string ListType
        {
            get { return (string)GetValue(ListTypeProperty); }
            set { SetValue(ListTypeProperty, value); }
        }
    }
}
