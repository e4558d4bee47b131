/*
 * A list cell that shows a monster image and hands button clicks to its bound view model's
 * command, passing the button's caption. Tapping the image fades it and loads a monster image for
 * the same tile.
 */
using System;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using Xfx;

namespace EvriNia.Controls
{
    public partial class ContentViewCell01 : ViewCell
    {
        public ContentViewCell01()
        {
            // Must run first, because it creates the XAML-named elements such as monsterImage.
            InitializeComponent();
            monsterImage.Source = ImageSourceSelector.GetMonster(TileTemplate.Tile01);
        }

        public void ContentClicked(object sender, EventArgs e)
        {
            // Assumes this handler is attached only to Buttons, because the cast throws for any
            // other sender.
            Button buttonSelected = (Button) sender;
            ContentTileViewModel contentTileViewModel = buttonSelected.BindingContext as ContentTileViewModel;

            // When no command is bound, the click does nothing.
            if (contentTileViewModel.ContentTileSelected != null)
            {
                // The button's text is the command parameter.
                contentTileViewModel.ContentTileSelected.Execute(buttonSelected.Text);
            }
        }

        public void MonsterTapped(object sender, EventArgs e)
        {
            monsterImage.FadeTo(0, 300);
            monsterImage.Source = ImageSourceSelector.GetMonster(TileTemplate.Tile01);
            monsterImage.FadeTo(1, 300);
        }

    }
}
