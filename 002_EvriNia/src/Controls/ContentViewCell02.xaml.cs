/*
 * Shows a content tile with a monster image chosen for Tile02, passes button clicks to the bound
 * view model's command along with the button's text, and asks for a new monster image when the
 * image is tapped.
 */
using System;
using Xamarin.Forms;

using EvriNia.ViewModels;


namespace EvriNia.Controls
{
    public partial class ContentViewCell02 : ViewCell
    {
        public ContentViewCell02()
        {
            // Must run first so that monsterImage exists before its Source is set.
            InitializeComponent();

            monsterImage.Source = ImageSourceSelector.GetMonster(TileTemplate.Tile02);
        }

        public void ContentClicked(Object sender, EventArgs e)
        {
            Button tileButton = (Button)sender;
            ContentTileViewModel model = tileButton.BindingContext as ContentTileViewModel;

            if (model.ContentTileSelected != null)
            {
                // The clicked button's text is the command parameter.
                model.ContentTileSelected.Execute(tileButton.Text);
            }
        }

        public void MonsterTapped(Object sender, EventArgs e)
        {
            monsterImage.FadeTo(0);

            // Asks the selector again for a Tile02 monster.
            monsterImage.Source = ImageSourceSelector.GetMonster(TileTemplate.Tile02);

            monsterImage.FadeTo(1);
        }
    }
}
