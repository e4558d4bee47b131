/*
 * A list cell that turns a tap on its profile button into a command call. The constructor attaches
 * a tap recognizer, and ContentClicked passes the button's text to the ContentTileSelected command
 * of the bound CustomProfileList.
 */
using System;

using Xamarin.Forms;
using EvriNia.ViewModels;

namespace EvriNia.Controls {
    public partial class UserProfileGridCell : ViewCell {

        public UserProfileGridCell () {
            InitializeComponent ();

            var tapGestureRecognizer = new TapGestureRecognizer ();
            tapGestureRecognizer.Tapped += ContentClicked;
            // The recognizer sits on profileButton, so it arrives as the sender that
            // ContentClicked casts back to Button.
            profileButton.GestureRecognizers.Add (tapGestureRecognizer);
        }

        void SetLayoutForRoundedBoxView () {

            // Keeps the image square at 8.3% of screen width, so a width of 400 gives 33.2 per
            // side.
            this.firstImage.HeightRequest = App.ScreenWidth * 0.083;
            this.firstImage.WidthRequest = App.ScreenWidth * 0.083;

            // The two star columns split the width 2:1, so 300 gives 200 and 100; the added row
            // sizes to its content.
            this.contentGrid.ColumnDefinitions.Add (new ColumnDefinition {
                Width = new GridLength (2, GridUnitType.Star)
            });

            this.contentGrid.ColumnDefinitions.Add (new ColumnDefinition {
                Width = new GridLength (1, GridUnitType.Star)
            });
            this.contentGrid.RowDefinitions.Add (new RowDefinition {
                Height = new GridLength (1, GridUnitType.Auto)
            });
        }

        void ContentClicked (object sender, EventArgs e)
        {
            try{
                // A sender that is not a Button throws here, and the empty catch means the tap
                // does nothing.
                var button = (Button)sender;

                var parentListContent = button.BindingContext as CustomProfileList;
                if (parentListContent != null) {
                    // The button text is the command parameter. Any binding context other than
                    // CustomProfileList is ignored.
                    parentListContent.ContentTileSelected.Execute (button.Text);
                }
            }catch (Exception) {
            }
        }
    }
}
