/*
 * A list cell that shows a monster picture and passes button clicks to its bound view model;
 * tapping the picture asks ImageSourceSelector for a new Tile03 monster.
 */
using System;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewCell03 : ViewCell
    {
        public ContentViewCell03 ()
        {
            InitializeComponent ();

            // Runs after InitializeComponent, which creates monsterImage.
            this.monsterImage.Source = ImageSourceSelector.GetMonster(TileTemplate.Tile03);
        }

        public void ContentClicked(object sender, EventArgs e)
        {
            var tile = (Xamarin.Forms.Button)sender;
            // The view model is taken from the clicked button's binding context.
            ContentTileViewModel viewModel = tile.BindingContext as ContentTileViewModel;
            if (viewModel.ContentTileSelected != null)
            {
                // The button's text is the command's parameter.
                viewModel.ContentTileSelected.Execute(tile.Text);
            }
        }

        public void MonsterTapped(object sender, EventArgs e)
        {
            this.monsterImage.FadeTo(0, 300);
            this.monsterImage.Source = ImageSourceSelector.GetMonster(TileTemplate.Tile03);
            this.monsterImage.FadeTo(1, 300);
        }
    }
}
