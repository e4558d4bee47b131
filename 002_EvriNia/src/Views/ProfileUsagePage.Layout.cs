/*
 * Builds the page's whole view tree in code and binds each control to view-model members by name.
 * A confirmation popup overlays the main grid, and named elements are registered so that lookup by
 * name works.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Prism.Mvvm;
using System.Collections.Generic;
using EvriNia.Controls;
using EvriNia.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
	[XamlFilePath("Views\\ProfileUsagePage.xaml")]
	public partial class ProfileUsagePage : EvriNia.Controls.GradientContentPage
	{
		private Grid GridSetTimelimit;
		private Grid CircularGrid;
		private RoundedBoxView RoundedBoxViewControl;
		/// <summary>
		/// The seek bar binds SeekProgress two-way, and TxtTimeLimit binds the same property, so
		/// dragging the bar updates the label.
		/// </summary>
		private CircularSeekBar CircularSeekBar;
		private MyLabel TxtTimeLimit;
		private Grid useTable;
		private Grid Popup;
		private Grid GridDeactivateSubscriptionPage;
		private RoundedBoxView RoundedBoxViewPopup;
		private StackLayout BtnCloseLayout;
		private Image BtnClose;
		private TapGestureRecognizer ImageTap;
		private MyLabel Heading1;
		private MyLabel Heading2;
		private RoundedCornerButton btnNO;
		private RoundedCornerButton btnSI;

		/// <summary>
		/// The row template must be in resources before the list reads it. Popup is added after
		/// mainGrid so that it draws on top.
		/// </summary>
		private void InitializeComponent()
		{
			var shadowColor = Color.FromHex("#912D37");
			var accentColor = Color.FromHex("#4CB0FE");
			var darkTextColor = Color.FromHex("#143765");
			var popupTextColor = Color.FromHex("#02488F");

			var resources = new ResourceDictionary();
			var customGridDataTemplate = new DataTemplate();
			var templateLoader = new ProfileUsageRowTemplate();
			templateLoader.parentValues = new object[] { customGridDataTemplate, resources, this };
			templateLoader.root = this;
			((IDataTemplate)customGridDataTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
			Resources = resources;
			resources.Add("ImageConverter", new ByteArrayToBitMapConverter());
			resources.Add("CustomGridDataTemplete", customGridDataTemplate);
			SetValue(ViewModelLocator.AutowireViewModelProperty, true);

			var pageGrid = new Grid();
			pageGrid.Children.Add(new CachedImage
			{
				Source = "bgTabDay.png",
				Aspect = Aspect.AspectFill,
				DownsampleToViewSize = false
			});

			var mainGrid = new Grid();
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55, GridUnitType.Star) });

			// Header
			var headerGrid = new Grid();
			Grid.SetRow(headerGrid, 0);
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

			var backButton = new EvriNia.Controls.ImageButton
			{
				WidthRequest = 70,
				HeightRequest = 70,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Source = "back.png"
			};
			Grid.SetColumn(backButton, 0);
			var backTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			backTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseProfileUsageCommand");
			backButton.GestureRecognizers.Add(backTap);
			headerGrid.Children.Add(backButton);

			var titleLabel = new MyLabel
			{
				Text = "Gestisci l'account",
				FontSize = 50,
				TextColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				WidthRequest = 700,
				HeightRequest = 80
			};
			titleLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");
			Grid.SetColumn(titleLabel, 1);
			headerGrid.Children.Add(titleLabel);

			var closeButton = new EvriNia.Controls.ImageButton
			{
				Source = "close.png",
				WidthRequest = 70,
				HeightRequest = 70,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(closeButton, 2);
			var closeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseProfileUsageCommand");
			closeButton.GestureRecognizers.Add(closeTap);
			headerGrid.Children.Add(closeButton);
			mainGrid.Children.Add(headerGrid);

			// Profile actions and photo
			var profileGrid = new Grid();
			Grid.SetRow(profileGrid, 1);
			profileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
			profileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
			profileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

			var deleteButtonGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(deleteButtonGrid, 0);
			deleteButtonGrid.SetBinding(VisualElement.IsVisibleProperty, "IsbtnVisible");

			var deleteShadowLayout = new StackLayout { Padding = new Thickness(0, 5, 0, 0) };
			var deleteShadowButton = new RoundedCornerButton
			{
				BackgroundColor = shadowColor,
				HeightRequest = 43,
				WidthRequest = 280,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				IsEnabled = false
			};
			deleteShadowButton.SetValue(RoundedCornerButton.BorderColorProperty, shadowColor);
			deleteShadowLayout.Children.Add(deleteShadowButton);
			deleteButtonGrid.Children.Add(deleteShadowLayout);

			var deleteButtonLayout = new StackLayout();
			var deleteButton = new RoundedCornerButton
			{
				Text = "ELIMINA PROFILO",
				FontFamily = "AlsaRex-Heavy",
				FontSize = 20,
				TextColor = accentColor,
				BackgroundColor = Color.White,
				HeightRequest = 45,
				WidthRequest = 260
			};
			deleteButton.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
			deleteButton.SetBinding(Button.CommandProperty, "DeleteProfile");
			deleteButtonLayout.Children.Add(deleteButton);
			deleteButtonGrid.Children.Add(deleteButtonLayout);
			profileGrid.Children.Add(deleteButtonGrid);

			var profileImage = new CachedImage
			{
				WidthRequest = 80,
				HeightRequest = 80,
				Aspect = Aspect.AspectFill,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(profileImage, 1);
			profileImage.SetBinding(CachedImage.SourceProperty, "ProfileImage", BindingMode.TwoWay);
			profileImage.Transformations.Add(new CircleTransformation(10d, "#FFFFFF"));
			profileGrid.Children.Add(profileImage);

			var modifyButtonGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(modifyButtonGrid, 2);
			modifyButtonGrid.SetBinding(VisualElement.IsVisibleProperty, "IsbtnVisible");

			var modifyShadowLayout = new StackLayout { Padding = new Thickness(0, 4, 0, 0) };
			var modifyShadowButton = new RoundedCornerButton
			{
				BackgroundColor = shadowColor,
				HeightRequest = 43,
				WidthRequest = 280,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				IsEnabled = false
			};
			modifyShadowButton.SetValue(RoundedCornerButton.BorderColorProperty, shadowColor);
			modifyShadowLayout.Children.Add(modifyShadowButton);
			modifyButtonGrid.Children.Add(modifyShadowLayout);

			var modifyButtonLayout = new StackLayout();
			var modifyButton = new RoundedCornerButton
			{
				Text = "MODIFICA PROFILO",
				FontFamily = "AlsaRex-Heavy",
				TextColor = accentColor,
				FontSize = 20,
				BackgroundColor = Color.White,
				WidthRequest = 260,
				HeightRequest = 45
			};
			modifyButton.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
			modifyButton.SetBinding(Button.CommandProperty, "NavigateToModifyProfile");
			modifyButtonLayout.Children.Add(modifyButton);
			modifyButtonGrid.Children.Add(modifyButtonLayout);
			profileGrid.Children.Add(modifyButtonGrid);
			mainGrid.Children.Add(profileGrid);

			// Profile name
			var profileNameLayout = new StackLayout { Padding = new Thickness(0, -10, 0, 0) };
			Grid.SetRow(profileNameLayout, 2);
			var profileNameLabel = new MyLabel
			{
				FontSize = 24,
				TextColor = Color.White,
				LineBreakMode = LineBreakMode.TailTruncation,
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center
			};
			profileNameLabel.SetBinding(Label.TextProperty, "ProfileName", BindingMode.TwoWay);
			profileNameLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");
			profileNameLayout.Children.Add(profileNameLabel);
			mainGrid.Children.Add(profileNameLayout);

			// Time limit and usage
			var usageGrid = new Grid();
			Grid.SetRow(usageGrid, 3);
			usageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			usageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			usageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50, GridUnitType.Star) });
			usageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
			usageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
			usageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
			usageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

			var timeLimitContainer = new Grid();
			Grid.SetColumn(timeLimitContainer, 0);
			Grid.SetRow(timeLimitContainer, 0);
			Grid.SetRowSpan(timeLimitContainer, 3);
			timeLimitContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			timeLimitContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
			timeLimitContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			timeLimitContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			timeLimitContainer.RowDefinitions.Add(new RowDefinition { Height = new GridLength(95, GridUnitType.Star) });

			GridSetTimelimit = new Grid { Margin = new Thickness(0, 0, 0, 20) };
			Grid.SetRow(GridSetTimelimit, 0);
			Grid.SetRowSpan(GridSetTimelimit, 3);
			Grid.SetColumn(GridSetTimelimit, 1);
			Grid.SetColumnSpan(GridSetTimelimit, 3);
			GridSetTimelimit.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
			GridSetTimelimit.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
			GridSetTimelimit.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
			GridSetTimelimit.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.4, GridUnitType.Star) });
			GridSetTimelimit.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
			GridSetTimelimit.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.6, GridUnitType.Star) });

			CircularGrid = new Grid
			{
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetColumn(CircularGrid, 0);
			Grid.SetColumnSpan(CircularGrid, 3);
			Grid.SetRow(CircularGrid, 0);
			Grid.SetRowSpan(CircularGrid, 3);

			RoundedBoxViewControl = new RoundedBoxView
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				BackgroundColor = accentColor,
				HeightRequest = 280,
				WidthRequest = 280
			};
			RoundedBoxViewControl.SetValue(RoundedBoxView.CornerRadiusProperty, 140d);
			CircularGrid.Children.Add(RoundedBoxViewControl);

			CircularSeekBar = new CircularSeekBar
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = 335,
				WidthRequest = 335,
				BackgroundColor = Color.Transparent
			};
			CircularSeekBar.SetBinding(CircularSeekBar.CircularSeekProgressProperty, "SeekProgress", BindingMode.TwoWay);
			CircularGrid.Children.Add(CircularSeekBar);
			GridSetTimelimit.Children.Add(CircularGrid);

			var timeLimitLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness(0, 15, 0, 0),
				InputTransparent = true
			};
			Grid.SetRow(timeLimitLayout, 1);
			Grid.SetColumn(timeLimitLayout, 1);

			var maximumLabel = new MyLabel
			{
				Text = "Massimo",
				FontSize = 22,
				TextColor = darkTextColor,
				VerticalOptions = LayoutOptions.Start,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			maximumLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");
			timeLimitLayout.Children.Add(maximumLabel);

			TxtTimeLimit = new MyLabel
			{
				FontSize = 100,
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			TxtTimeLimit.SetBinding(Label.TextProperty, "SeekProgress");
			TxtTimeLimit.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");
			timeLimitLayout.Children.Add(TxtTimeLimit);

			var playHoursLabel = new MyLabel
			{
				Text = "ore di gioco",
				FontSize = 22,
				TextColor = darkTextColor,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.End,
				HorizontalOptions = LayoutOptions.Center
			};
			playHoursLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");
			timeLimitLayout.Children.Add(playHoursLabel);

			var perDayLabel = new MyLabel
			{
				Text = "al giorno",
				FontSize = 12,
				TextColor = darkTextColor,
				VerticalOptions = LayoutOptions.Start,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			perDayLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");
			timeLimitLayout.Children.Add(perDayLabel);
			GridSetTimelimit.Children.Add(timeLimitLayout);
			timeLimitContainer.Children.Add(GridSetTimelimit);
			usageGrid.Children.Add(timeLimitContainer);

			useTable = new Grid { Margin = new Thickness(0, 20, 40, 0) };
			Grid.SetRow(useTable, 0);
			Grid.SetRowSpan(useTable, 3);
			Grid.SetColumn(useTable, 1);
			Grid.SetColumnSpan(useTable, 3);
			useTable.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			useTable.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
			useTable.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var tableHeaderGrid = new Grid
			{
				BackgroundColor = accentColor,
				Padding = new Thickness(5)
			};
			Grid.SetRow(tableHeaderGrid, 1);
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4.5, GridUnitType.Star) });
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
			tableHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			tableHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });

			var dateLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(dateLayout, 0);
			Grid.SetColumn(dateLayout, 0);

			var previousDateImage = new Image
			{
				Source = "prevnext.png",
				HeightRequest = 43,
				WidthRequest = 43
			};
			previousDateImage.SetBinding(VisualElement.OpacityProperty, "OpacityPrev");
			var previousDateTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			previousDateTap.SetBinding(TapGestureRecognizer.CommandProperty, "DateDecreaseCommand");
			previousDateImage.GestureRecognizers.Add(previousDateTap);
			dateLayout.Children.Add(previousDateImage);

			var dateLabel = new MyLabel
			{
				FontSize = 14,
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			dateLabel.SetBinding(Label.TextProperty, "UsageDetailsDate");
			dateLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");
			dateLayout.Children.Add(dateLabel);

			var nextDateImage = new Image
			{
				Source = "next.png",
				HeightRequest = 43,
				WidthRequest = 43
			};
			nextDateImage.SetBinding(VisualElement.OpacityProperty, "OpacityNext");
			var nextDateTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			nextDateTap.SetBinding(TapGestureRecognizer.CommandProperty, "DateIncreaseCommand");
			nextDateImage.GestureRecognizers.Add(nextDateTap);
			dateLayout.Children.Add(nextDateImage);
			tableHeaderGrid.Children.Add(dateLayout);

			var firstSeparator = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = -10,
				Padding = new Thickness(0, -5, 0, 0)
			};
			Grid.SetRow(firstSeparator, 0);
			Grid.SetColumn(firstSeparator, 1);
			for (int i = 0; i < 6; i++)
			{
				firstSeparator.Children.Add(new Label { Text = ".", TextColor = Color.White });
			}
			tableHeaderGrid.Children.Add(firstSeparator);

			var dayLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(dayLayout, 0);
			Grid.SetColumn(dayLayout, 2);
			dayLayout.Children.Add(new Image
			{
				HeightRequest = 55,
				WidthRequest = 55,
				Source = "sunwhite"
			});
			tableHeaderGrid.Children.Add(dayLayout);

			var secondSeparator = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = -10,
				Padding = new Thickness(0, -5, 0, 0)
			};
			Grid.SetRow(secondSeparator, 0);
			Grid.SetColumn(secondSeparator, 3);
			for (int i = 0; i < 6; i++)
			{
				secondSeparator.Children.Add(new Label { Text = ".", TextColor = Color.White });
			}
			tableHeaderGrid.Children.Add(secondSeparator);

			var nightLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(nightLayout, 0);
			Grid.SetColumn(nightLayout, 4);
			nightLayout.Children.Add(new Image
			{
				HeightRequest = 55,
				WidthRequest = 55,
				Source = "moon"
			});
			tableHeaderGrid.Children.Add(nightLayout);

			var thirdSeparator = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = -10,
				Padding = new Thickness(0, -5, 0, 0)
			};
			Grid.SetRow(thirdSeparator, 0);
			Grid.SetColumn(thirdSeparator, 5);
			for (int i = 0; i < 6; i++)
			{
				thirdSeparator.Children.Add(new Label { Text = ".", TextColor = Color.White });
			}
			tableHeaderGrid.Children.Add(thirdSeparator);

			var totalLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(totalLayout, 0);
			Grid.SetColumn(totalLayout, 6);
			var totalLabel = new MyLabel
			{
				Text = "Utilizzo \ntotale",
				FontSize = 14,
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			totalLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");
			totalLayout.Children.Add(totalLabel);
			tableHeaderGrid.Children.Add(totalLayout);
			useTable.Children.Add(tableHeaderGrid);

			var usageList = new CustomListView
			{
				ItemTemplate = (DataTemplate)resources["CustomGridDataTemplete"],
				BackgroundColor = Color.Transparent,
				SeparatorVisibility = SeparatorVisibility.None,
				RowHeight = 70
			};
			Grid.SetRow(usageList, 2);
			usageList.SetBinding(ListView.ItemsSourceProperty, "Details");
			usageList.SetBinding(CustomListView.ItemClickCommandProperty, "ClickDelegate");
			useTable.Children.Add(usageList);
			usageGrid.Children.Add(useTable);
			mainGrid.Children.Add(usageGrid);
			pageGrid.Children.Add(mainGrid);

			// Confirmation popup
			Popup = new Grid();
			Popup.SetBinding(VisualElement.IsVisibleProperty, "ModifyPopUpVisible");
			Popup.HorizontalOptions = LayoutOptions.FillAndExpand;
			Popup.VerticalOptions = LayoutOptions.FillAndExpand;
			var overlayTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			overlayTap.Tapped += OverlayImageTapped;
			Popup.GestureRecognizers.Add(overlayTap);
			Popup.Children.Add(new Grid
			{
				BackgroundColor = Color.FromHex("#0C0629"),
				Opacity = 0.7
			});

			GridDeactivateSubscriptionPage = new Grid();

			RoundedBoxViewPopup = new RoundedBoxView
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.FromHex("#C3D9F3")
			};
			Grid.SetColumn(RoundedBoxViewPopup, 0);
			Grid.SetColumnSpan(RoundedBoxViewPopup, 3);
			Grid.SetRow(RoundedBoxViewPopup, 0);
			Grid.SetRowSpan(RoundedBoxViewPopup, 3);
			GridDeactivateSubscriptionPage.Children.Add(RoundedBoxViewPopup);

			var popupContentGrid = new Grid();
			Grid.SetColumn(popupContentGrid, 1);
			Grid.SetRow(popupContentGrid, 1);
			popupContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			popupContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			popupContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(39, GridUnitType.Star) });
			popupContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			popupContentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });

			BtnCloseLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(BtnCloseLayout, 0);

			BtnClose = new Image
			{
				Source = "close.png",
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			ImageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			ImageTap.SetBinding(TapGestureRecognizer.CommandProperty, "ModifyClose");
			BtnClose.GestureRecognizers.Add(ImageTap);
			BtnCloseLayout.Children.Add(BtnClose);
			popupContentGrid.Children.Add(BtnCloseLayout);

			Heading1 = new MyLabel
			{
				Text = "Le modifiche al profilo verranno salvate  automaticamente. Vuoi continuare?",
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Start,
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = popupTextColor
			};
			Grid.SetRow(Heading1, 2);
			Heading1.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");
			popupContentGrid.Children.Add(Heading1);

			Heading2 = new MyLabel
			{
				Text = "Clicca SI per confermare, NO per annullare le modifiche",
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.End,
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = popupTextColor
			};
			Grid.SetRow(Heading2, 2);
			Heading2.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");
			popupContentGrid.Children.Add(Heading2);

			var popupButtonsGrid = new Grid { VerticalOptions = LayoutOptions.Center };
			Grid.SetRow(popupButtonsGrid, 3);
			popupButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
			popupButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });

			var noButtonGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumn(noButtonGrid, 1);

			var noShadowLayout = new StackLayout { Padding = new Thickness(0, 5, 0, 0) };
			var noShadowButton = new RoundedCornerButton
			{
				BackgroundColor = shadowColor,
				HeightRequest = 45,
				WidthRequest = 120,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				IsEnabled = false
			};
			noShadowButton.SetValue(RoundedCornerButton.BorderColorProperty, shadowColor);
			noShadowLayout.Children.Add(noShadowButton);
			noButtonGrid.Children.Add(noShadowLayout);

			var noButtonLayout = new StackLayout();
			btnNO = new RoundedCornerButton
			{
				Text = "NO",
				FontFamily = "AlsaRex-Heavy",
				FontSize = 16,
				TextColor = accentColor,
				BackgroundColor = Color.White,
				WidthRequest = 120,
				HeightRequest = 45
			};
			btnNO.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
			btnNO.SetBinding(Button.CommandProperty, "BackProfileCommand");
			noButtonLayout.Children.Add(btnNO);
			noButtonGrid.Children.Add(noButtonLayout);
			popupButtonsGrid.Children.Add(noButtonGrid);

			var yesButtonGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumn(yesButtonGrid, 0);

			var yesShadowLayout = new StackLayout { Padding = new Thickness(0, 5, 0, 0) };
			var yesShadowButton = new RoundedCornerButton
			{
				BackgroundColor = shadowColor,
				HeightRequest = 45,
				WidthRequest = 120,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				IsEnabled = false
			};
			yesShadowButton.SetValue(RoundedCornerButton.BorderColorProperty, shadowColor);
			yesShadowLayout.Children.Add(yesShadowButton);
			yesButtonGrid.Children.Add(yesShadowLayout);

			var yesButtonLayout = new StackLayout();
			btnSI = new RoundedCornerButton
			{
				Text = "SI",
				FontFamily = "AlsaRex-Heavy",
				FontSize = 16,
				TextColor = accentColor,
				BackgroundColor = Color.White,
				WidthRequest = 120,
				HeightRequest = 45
			};
			btnSI.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
			btnSI.SetBinding(Button.CommandProperty, "CompleteProfileCommand");
			yesButtonLayout.Children.Add(btnSI);
			yesButtonGrid.Children.Add(yesButtonLayout);
			popupButtonsGrid.Children.Add(yesButtonGrid);

			popupContentGrid.Children.Add(popupButtonsGrid);
			GridDeactivateSubscriptionPage.Children.Add(popupContentGrid);
			Popup.Children.Add(GridDeactivateSubscriptionPage);
			pageGrid.Children.Add(Popup);

			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			var namedElements = new Dictionary<string, Element>
			{
				{ "GridSetTimelimit", GridSetTimelimit },
				{ "CircularGrid", CircularGrid },
				{ "RoundedBoxViewControl", RoundedBoxViewControl },
				{ "CircularSeekBar", CircularSeekBar },
				{ "TxtTimeLimit", TxtTimeLimit },
				{ "useTable", useTable },
				{ "Popup", Popup },
				{ "GridDeactivateSubscriptionPage", GridDeactivateSubscriptionPage },
				{ "RoundedBoxViewPopup", RoundedBoxViewPopup },
				{ "BtnCloseLayout", BtnCloseLayout },
				{ "BtnClose", BtnClose },
				{ "ImageTap", ImageTap },
				{ "Heading1", Heading1 },
				{ "Heading2", Heading2 },
				{ "btnNO", btnNO },
				{ "btnSI", btnSI }
			};
			foreach (var namedElement in namedElements)
			{
				nameScope.RegisterName(namedElement.Key, namedElement.Value);
				if (namedElement.Value.StyleId == null)
				{
					namedElement.Value.StyleId = namedElement.Key;
				}
			}

			Content = pageGrid;
		}
	}
}
