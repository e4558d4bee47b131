/*
 * Lays out a list cell with two large tile images, each carrying a smaller overlay image, and
 * routes taps on any of them to the bound item's ContentTileSelected command, passing the tapped
 * image's Text. All sizes and margins are fractions of App.ScreenWidth and are set once in the
 * constructor, so they are not recomputed if the width changes later. The two tiles share one tap
 * recognizer and the two overlays share another.
 */
using System;

using Xamarin.Forms;
using EvriNia.ViewModels;

namespace EvriNia.Controls
{
    public partial class CoverflowMobileGridCell : ViewCell
    {
        public CoverflowMobileGridCell()
        {
            InitializeComponent();
			int Width = App.ScreenWidth;
			// With a ScreenWidth of 400, the tiles are 96 square and the overlays about 33 square,
			// placed 40 in from the left and top.
			firstImage.HeightRequest = Width * 0.24;
			firstImage.WidthRequest = Width * 0.24;
			firstCeterImage.HeightRequest = Width * 0.083;
			firstCeterImage.WidthRequest = Width * 0.083;
			firstCeterImage.Margin = new Thickness(Width * 0.10, Width * 0.10, 0, 0);
			secondImage.HeightRequest = Width * 0.24;
			secondImage.WidthRequest = Width * 0.24;
			SecondCenterImage.HeightRequest = Width * 0.083;
			SecondCenterImage.WidthRequest = Width * 0.083;
			SecondCenterImage.Margin = new Thickness(Width * 0.10, Width * 0.10, 0, 0);

			// A single recognizer instance serves both tiles; the handler tells them apart by
			// sender.
			var TapContent = new TapGestureRecognizer();
			TapContent.Tapped += ContentClicked;
			
			var TapContentImage = new TapGestureRecognizer();
			TapContentImage.Tapped += ContentImageClicked;
			
			firstImage.GestureRecognizers.Add(TapContent);
			secondImage.GestureRecognizers.Add(TapContent);

			firstCeterImage.GestureRecognizers.Add(TapContentImage);
			SecondCenterImage.GestureRecognizers.Add(TapContentImage);
        }

		void ContentImageClicked(object sender, EventArgs e)
		{
			var thisImage = (CustomImage)sender;
			var item = thisImage.BindingContext as RecommendContent;
			// The command runs only when the bound item supplies one; otherwise the tap does
			// nothing.
			if (item.ContentTileSelected != null)
			{
				item.ContentTileSelected.Execute(thisImage.Text);
			}
		}

		public void ContentClicked(object sender, EventArgs e)
		{
			var thisImage = (TileImage)sender;
			var item = thisImage.BindingContext as RecommendContent;
			if (item.ContentTileSelected != null)
			{
				item.ContentTileSelected.Execute(thisImage.Text);
			}
		}
    }
}
