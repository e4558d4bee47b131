/*
 * Sizes a two-tile list cell to the screen width and sends taps on its images to a command on the
 * bound view model. The constructor scales each main image to 13.2% of the screen width. It scales
 * each small center image to 4.5%, with a 7% top and left margin; on a 1000-unit screen those are
 * 132, 45 and 70. Both handlers pass the tapped image's Text to ContentTileSelected on its
 * RecommendContent binding context.
 */
using System;
using FFImageLoading.Transformations;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CoveflowGridCell : ViewCell
    {
        public CoveflowGridCell() : base()
        {
            this.InitializeComponent();
            int ScreenWidth = App.ScreenWidth;
            firstImage.HeightRequest = ScreenWidth * 0.132;
            firstImage.WidthRequest = ScreenWidth * 0.132;

            firstCeterImage.HeightRequest = ScreenWidth * 0.045;
            firstCeterImage.WidthRequest = ScreenWidth * 0.045;
            firstCeterImage.Margin = new Thickness(ScreenWidth * 0.07, ScreenWidth * 0.07, 0, 0);

            secondImage.HeightRequest = ScreenWidth * 0.132;
            secondImage.WidthRequest = ScreenWidth * 0.132;

            SecondCenterImage.HeightRequest = ScreenWidth * 0.045;
            SecondCenterImage.WidthRequest = ScreenWidth * 0.045;
            SecondCenterImage.Margin = new Thickness(ScreenWidth * 0.07, ScreenWidth * 0.07, 0, 0);

            // Both main images share one recognizer and both center images share another, so the
            // sender is what tells the two tiles apart.
            var tapper = new TapGestureRecognizer();
            tapper.Tapped += ContentClicked;
            var centerImageTap = new TapGestureRecognizer();
            centerImageTap.Tapped += ContentImageClicked;
            firstImage.GestureRecognizers.Add(tapper);
            secondImage.GestureRecognizers.Add(tapper);
            firstCeterImage.GestureRecognizers.Add(centerImageTap);
            SecondCenterImage.GestureRecognizers.Add(centerImageTap);
        }
        void ContentImageClicked(object sender, EventArgs e)
        {
            var image = (CustomImage)sender;
            var context = image.BindingContext as RecommendContent;
            context.ContentTileSelected.Execute(image.Text);
        }

        /// <summary>
        /// Works like ContentImageClicked, but the sender is a TileImage rather than a CustomImage.
        /// </summary>
        public void ContentClicked(object sender, EventArgs e)
        {
            var image = (TileImage)sender;
            var context = image.BindingContext as RecommendContent;
            context.ContentTileSelected.Execute(image.Text);
        }
    }
}
