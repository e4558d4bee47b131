/*
 * Turns an item tap into a call to a bindable ItemClickCommand that takes a Profile, then clears
 * the selection so the same row can be tapped again.
 */
using Prism.Commands;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class CustomListView : ListView
    {
        public CustomListView()
        {
            ItemTapped += OnItemTapped;
        }

        public static readonly BindableProperty ItemClickCommandProperty = 
        BindableProperty.Create(nameof(ItemClickCommand), typeof(DelegateCommand<DAL.Models.Profile>), typeof(CustomListView), null, BindingMode.TwoWay, null);

        public DelegateCommand<DAL.Models.Profile> ItemClickCommand
        {
            get
            {
                return (DelegateCommand<DAL.Models.Profile>)GetValue(ItemClickCommandProperty);
            }
            set
            {
                SetValue(ItemClickCommandProperty, value);
            }
        }
        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The command runs only for a non-null item that CanExecute accepts; an item that is
            // not a Profile reaches the command as null.
            if (e.Item != null && ItemClickCommand != null && ItemClickCommand.CanExecute(e.Item as DAL.Models.Profile))
            {
                ItemClickCommand.Execute(e.Item as DAL.Models.Profile);
            }
            SelectedItem = null; // de-select the row
            BackgroundColor = Color.Transparent; // set background color to transparent
        }
    }
}
