/*
 * A bindable grid whose items, template, tile size and column count flow one-way from the view
 * model. It also turns taps reported by the platform view back into a managed ItemSelected event.
 * The platform side calls RaiseItemSelected with the tapped item, and subscribers receive that
 * item as the Value of an EventArgs<object>.
 */
using System;
using System.Collections;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Grid of ItemsSource laid out ColumnCount items to a row, each built from ItemTemplate;
    /// tapping an item raises ItemSelected with that item.
    /// </summary>
    public class GridView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(GridView), null,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(GridView), null,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create("ItemHeight", typeof(double), typeof(GridView), 0.0,
            BindingMode.OneWay);

        public static readonly BindableProperty ItemWidthProperty =
            BindableProperty.Create("ItemWidth", typeof(double), typeof(GridView), 0.0,
            BindingMode.OneWay);

        /// <summary>
        /// Defaults to 1 rather than 0, so a ColumnCount that was never set reads as one item to a
        /// row.
        /// </summary>
        public static readonly BindableProperty ColumnCountProperty =
            BindableProperty.Create("ColumnCount", typeof(int), typeof(GridView), 1,
            BindingMode.OneWay);

        /// <summary>
        /// The event is untyped: handlers get the item as object and must cast it to the element
        /// type held in ItemsSource.
        /// </summary>
        public event EventHandler<EventArgs<object>> ItemSelected;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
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

        public int ColumnCount
        {
            get { return (int)GetValue(ColumnCountProperty); }
            set { SetValue(ColumnCountProperty, value); }
        }

        /// <summary>
        /// Called by the platform view when an item is tapped.
        /// </summary>
        public void RaiseItemSelected(object item)
        {
            // The null-conditional call makes a tap with no subscribers do nothing. Handlers run
            // synchronously on the caller's thread, and a null item is passed on unchanged.
            ItemSelected?.Invoke(this, new EventArgs<object>(item));
        }
    }
}
