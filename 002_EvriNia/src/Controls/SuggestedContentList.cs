/*
 * A list view that turns item taps into a bound command carrying the tapped Content item. The
 * constructor wires the tap handler. That handler runs the command only when a command is bound
 * and allows the item, then clears the selection.
 */
using Prism.Commands;
using EvriNia.DAL.Models;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class SuggestedContentList : ListView
    {
        /// <summary>
        /// No default is supplied, so ItemClickCommand reads null until bound, and the tap handler
        /// checks for that.
        /// </summary>
        public static readonly BindableProperty ItemClickCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ItemClickCommand),
                returnType: typeof(DelegateCommand<Content>),
                declaringType: typeof(SuggestedContentList),
                defaultValueCreator: null,
                propertyChanged: null,
                defaultBindingMode: BindingMode.OneWay);

        public SuggestedContentList()
        {
            this.ItemTapped += OnItemTapped;
        }

        public DelegateCommand<Content> ItemClickCommand
        {
            get => (DelegateCommand<Content>)GetValue(ItemClickCommandProperty);

            set => SetValue(ItemClickCommandProperty, value);
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The as cast yields null for items that are not Content, and that null is what
            // CanExecute and Execute then receive.
            if (e.Item != null && ItemClickCommand != null && ItemClickCommand.CanExecute(e.Item as Content))
            {
                this.ItemClickCommand.Execute(e.Item as Content);
                // The selection is removed only after the command runs. If the command is missing
                // or refuses the item, the tapped row stays selected.
                this.SelectedItem = null;
                this.BackgroundColor = Color.Transparent;
            }
        }
    }
}
