/*
 * Turns a tap on the cell's profile button into a call of the bound CustomProfileList's
 * ContentTileSelected command, passing the button's text as the parameter.
 */
using Prism.Commands;
using System;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    using ViewModels;

    public partial class MobileUserProfileGridCell : ViewCell
    {
        public MobileUserProfileGridCell()
        {
            InitializeComponent();

            // The recognizer is attached after InitializeComponent has created profileButton, so
            // each cell instance handles taps on its own button.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += ContentClicked;

            profileButton.GestureRecognizers.Add(tapGestureRecognizer);

        }

        /// <summary>
        /// Handles a click or tap on the profile button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The E.</param>
        private void ContentClicked(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                // If the button's binding context is not a CustomProfileList, the cast yields null
                // and the tap does nothing.
                var bindingContext = btn.BindingContext as CustomProfileList;
                if (bindingContext != null && bindingContext.ContentTileSelected != null)
                {
                    bindingContext.ContentTileSelected.Execute(btn.Text);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
