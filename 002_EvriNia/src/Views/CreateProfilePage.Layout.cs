/*
 * Builds the profile create/edit page in code: a header, a name and birth-date form with gender
 * and age-group buttons, a picture area, back/continue buttons and a confirmation popup. Commands
 * and data bind by property name to the view model that Prism autowires. Bound flags such as
 * IsEditProfile, InverseEditProfile and ModifyPopUpVisible switch which parts show.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Prism.Logging;
using Prism.Mvvm;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageButton = EvriNia.Controls.ImageButton;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateProfilePage : GradientContentPage
    {
        private MyLabel subTitleTxt;
        private Label txtError;
        private MyFloatingLabel txtName;
        private Label txtDOBError;
        private MyFloatingLabel txtDOB;
        private StackLayout DefaultImage;
        private CachedImage imageSourceb;
        private StackLayout AvatarImage;
        private ImageButton photoIcon;
        private RoundedBoxView RoundedBoxViewControl;
        private Image BtnClose;
        private TapGestureRecognizer ImageTap;
        private StackLayout BtnCloseLayout;
        private MyLabel Heading1;
        private MyLabel Heading2;
        private RoundedCornerButton btnNO;
        private RoundedCornerButton btnSI;
        private Grid GridDeactivateSubscriptionPage;
        /// <summary>
        /// Dimmed confirmation layer, visible while ModifyPopUpVisible is true; taps on it also
        /// raise OverlayImageTapped.
        /// </summary>
        private Grid Popup;

        public CreateProfilePage(ILoggerFacade logger) : base(logger)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content stacks background, mainGrid and Popup in one grid cell, and later children draw
        /// on top, so the popup covers the form when shown.
        /// </summary>
        private void InitializeComponent()
        {
            var navy = Color.FromHex("#143765");
            var blue = Color.FromHex("#02488F");
            var wine = Color.FromHex("#912D37");
            var lightBlue = Color.FromHex("#4CB0FE");

            SetValue(ViewModelLocator.AutowireViewModelProperty, true);

            var background = new CachedImage
            {
                Source = "bgTabDay.png",
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = false
            };

            // Header
            var backButton = new ImageButton
            {
                Source = "back.png",
                WidthRequest = 70,
                HeightRequest = 70,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(backButton, 0);
            Grid.SetRow(backButton, 0);
            Grid.SetRowSpan(backButton, 2);
            backButton.SetBinding(VisualElement.IsVisibleProperty, "IsEditProfile");
            var backTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backTap.SetBinding(TapGestureRecognizer.CommandProperty, "ModifyProfileCommand");
            backButton.GestureRecognizers.Add(backTap);

            var titleLabel = new MyLabel
            {
                Text = CreateProfilePageLabels.Title,
                FontSize = FontSizeProvider.ExtraLargeFont,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(titleLabel, 1);
            Grid.SetRow(titleLabel, 0);
            Grid.SetRowSpan(titleLabel, 2);
            titleLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");
            titleLabel.SetBinding(VisualElement.IsVisibleProperty, "InverseEditProfile");

            var titleEditLabel = new MyLabel
            {
                Text = CreateProfilePageLabels.TitleEdit,
                FontSize = FontSizeProvider.ExtraLargeFont,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(titleEditLabel, 1);
            Grid.SetRow(titleEditLabel, 0);
            Grid.SetRowSpan(titleEditLabel, 2);
            titleEditLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");
            titleEditLabel.SetBinding(VisualElement.IsVisibleProperty, "IsEditProfile");

            var closeButton = new ImageButton
            {
                Source = "close.png",
                Aspect = Aspect.AspectFit,
                WidthRequest = 70,
                HeightRequest = 70,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(closeButton, 2);
            Grid.SetRow(closeButton, 0);
            Grid.SetRowSpan(closeButton, 2);
            closeButton.SetBinding(VisualElement.IsVisibleProperty, "IsEditProfile");
            var closeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ModifyProfileCommand");
            closeButton.GestureRecognizers.Add(closeTap);

            subTitleTxt = new MyLabel
            {
                FontSize = FontSizeProvider.LargeFont,
                Text = CreateProfilePageLabels.SubTitle,
                TextColor = navy,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            subTitleTxt.SetBinding(VisualElement.IsVisibleProperty, "InverseEditProfile");
            subTitleTxt.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");

            var subTitleStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 2,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Children = { subTitleTxt }
            };
            Grid.SetColumn(subTitleStack, 0);
            Grid.SetColumnSpan(subTitleStack, 3);
            Grid.SetRow(subTitleStack, 2);

            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(5, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Star) }
                },
                Children = { backButton, titleLabel, titleEditLabel, closeButton, subTitleStack }
            };
            Grid.SetRow(headerGrid, 0);

            // Name and date of birth
            txtError = new Label
            {
                TextColor = Color.Red,
                FontFamily = "AlsaRex-Regular",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            txtError.SetBinding(Label.TextProperty, "TxtErrorMessage", BindingMode.TwoWay);
            Grid.SetRow(txtError, 0);
            Grid.SetColumn(txtError, 0);

            txtName = new MyFloatingLabel
            {
                Placeholder = "NOME",
                PlaceholderColor = blue,
                FontFamily = "AlsaRex-Heavy",
                TextColor = blue,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 280,
                HeightRequest = 50,
                Keyboard = Keyboard.Text
            };
            txtName.SetValue(MyFloatingLabel.HintProperty, "NOME");
            txtName.SetValue(MyFloatingLabel.BorderColorProperty, Color.White);
            txtName.SetBinding(Entry.TextProperty, "ProfileName", BindingMode.TwoWay);
            var nameLengthValidator = new MaxLengthValidator();
            nameLengthValidator.SetValue(MaxLengthValidator.MaxLengthProperty, 20);
            txtName.Behaviors.Add(nameLengthValidator);

            var nameStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(10),
                Children = { txtName }
            };
            Grid.SetRow(nameStack, 1);
            Grid.SetColumn(nameStack, 0);

            txtDOBError = new Label
            {
                TextColor = Color.Red,
                FontFamily = "AlsaRex-Regular",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            txtDOBError.SetBinding(Label.TextProperty, "TxtErrorDOB", BindingMode.TwoWay);
            Grid.SetRow(txtDOBError, 0);
            Grid.SetColumn(txtDOBError, 1);

            txtDOB = new MyFloatingLabel
            {
                Placeholder = "GG/MM/AAAA",
                PlaceholderColor = blue,
                FontFamily = "AlsaRex-Heavy",
                TextColor = blue,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 280,
                HeightRequest = 50,
                Keyboard = Keyboard.Text
            };
            txtDOB.SetValue(MyFloatingLabel.HintProperty, "DATA DI NASCITA");
            txtDOB.SetValue(MyFloatingLabel.BorderColorProperty, Color.White);
            txtDOB.SetBinding(Entry.TextProperty, "ProfileDOB", BindingMode.TwoWay);
            var dobLengthValidator = new MaxLengthValidator();
            dobLengthValidator.SetValue(MaxLengthValidator.MaxLengthProperty, 10);
            txtDOB.Behaviors.Add(dobLengthValidator);

            var dobStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(10),
                Children = { txtDOB }
            };
            Grid.SetRow(dobStack, 1);
            Grid.SetColumn(dobStack, 1);

            // Gender
            var maleShadow = new CircleButton
            {
                BackgroundColor = wine,
                HeightRequest = 45,
                WidthRequest = 280,
                BorderWidth = 4,
                BorderRadius = 22,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = wine,
                IsEnabled = false
            };
            var maleButton = new CircleButton
            {
                Text = "BAMBINO",
                FontSize = 18,
                CommandParameter = "BAMBINO",
                HeightRequest = 45,
                BorderWidth = 4,
                BorderRadius = 22,
                WidthRequest = 280,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.Red
            };
            maleButton.SetBinding(VisualElement.BackgroundColorProperty, "BackcolorMale");
            maleButton.SetBinding(Button.CommandProperty, "GenderCommand");
            maleButton.SetBinding(Button.TextColorProperty, "ForecolorMale");

            var maleGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(10),
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 4, 0, 0), Children = { maleShadow } },
                    new StackLayout { Children = { maleButton } }
                }
            };
            Grid.SetRow(maleGrid, 2);
            Grid.SetColumn(maleGrid, 0);

            var femaleShadow = new CircleButton
            {
                BackgroundColor = wine,
                HeightRequest = 45,
                BorderWidth = 4,
                BorderRadius = 22,
                WidthRequest = 280,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = wine,
                IsEnabled = false
            };
            var femaleButton = new CircleButton
            {
                Text = "BAMBINA",
                FontSize = 18,
                CommandParameter = "BAMBINA",
                HeightRequest = 45,
                WidthRequest = 280,
                BorderWidth = 4,
                BorderRadius = 22,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BorderColor = Color.Red
            };
            femaleButton.SetBinding(VisualElement.BackgroundColorProperty, "BackcolorFemale");
            femaleButton.SetBinding(Button.CommandProperty, "GenderCommand");
            femaleButton.SetBinding(Button.TextColorProperty, "ForecolorFemale");

            var femaleGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(10),
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 4, 0, 0), Children = { femaleShadow } },
                    new StackLayout { Children = { femaleButton } }
                }
            };
            Grid.SetColumn(femaleGrid, 1);
            Grid.SetRow(femaleGrid, 2);

            var formGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star }
                },
                Children = { txtError, nameStack, txtDOBError, dobStack, maleGrid, femaleGrid }
            };
            Grid.SetRow(formGrid, 0);

            // Age groups
            var ageLabel = new MyLabel
            {
                Text = "Filtra i contenuti per età:",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                FontSize = 20,
                TextColor = navy
            };
            ageLabel.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");

            var ageGroup1Shadow = new Button
            {
                WidthRequest = 100,
                HeightRequest = 100,
                BorderColor = wine,
                BorderWidth = 4,
                BackgroundColor = wine,
                TextColor = blue,
                FontSize = 20,
                BorderRadius = 50
            };
            var ageGroup1Button = new CircleButton
            {
                Text = "2-4\nANNI",
                CommandParameter = "2-3",
                FontSize = 18,
                HeightRequest = 100,
                WidthRequest = 100,
                BorderColor = Color.Red,
                BorderWidth = 3,
                BorderRadius = 50
            };
            ageGroup1Button.SetBinding(VisualElement.BackgroundColorProperty, "BackcolorAgegroup1");
            ageGroup1Button.SetBinding(Button.CommandProperty, "ButtonCommand");
            ageGroup1Button.SetBinding(Button.TextColorProperty, "ForecolorAgegroup1");

            var ageGroup1Grid = new Grid
            {
                Margin = new Thickness(10),
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 5, 0, 0), Children = { ageGroup1Shadow } },
                    new StackLayout { Children = { ageGroup1Button } }
                }
            };

            var ageGroup2Shadow = new Button
            {
                WidthRequest = 100,
                HeightRequest = 100,
                BorderColor = wine,
                BorderWidth = 4,
                BackgroundColor = wine,
                TextColor = blue,
                FontSize = 20,
                BorderRadius = 50
            };
            var ageGroup2Button = new CircleButton
            {
                Text = "4-6\nANNI",
                CommandParameter = "4-6",
                FontSize = 18,
                HeightRequest = 100,
                WidthRequest = 100,
                BorderColor = Color.Red,
                BorderWidth = 3,
                BorderRadius = 50
            };
            ageGroup2Button.SetBinding(VisualElement.BackgroundColorProperty, "BackcolorAgegroup2");
            ageGroup2Button.SetBinding(Button.CommandProperty, "ButtonCommand");
            ageGroup2Button.SetBinding(Button.TextColorProperty, "ForecolorAgegroup2");

            var ageGroup2Grid = new Grid
            {
                Margin = new Thickness(10),
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 5, 0, 0), Children = { ageGroup2Shadow } },
                    new StackLayout { Children = { ageGroup2Button } }
                }
            };

            var ageGroup3Shadow = new Button
            {
                WidthRequest = 100,
                HeightRequest = 100,
                BorderColor = wine,
                BorderWidth = 4,
                BackgroundColor = wine,
                TextColor = blue,
                FontSize = 20,
                BorderRadius = 50
            };
            var ageGroup3Button = new CircleButton
            {
                Text = "6-8\nANNI",
                CommandParameter = "7-8",
                FontSize = 18,
                HeightRequest = 100,
                WidthRequest = 100,
                BorderColor = Color.Red,
                BorderWidth = 3,
                BorderRadius = 50
            };
            ageGroup3Button.SetBinding(VisualElement.BackgroundColorProperty, "BackcolorAgegroup3");
            ageGroup3Button.SetBinding(Button.CommandProperty, "ButtonCommand");
            ageGroup3Button.SetBinding(Button.TextColorProperty, "ForecolorAgegroup3");

            var ageGroup3Grid = new Grid
            {
                Margin = new Thickness(10),
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 5, 0, 0), Children = { ageGroup3Shadow } },
                    new StackLayout { Children = { ageGroup3Button } }
                }
            };

            var ageGroupsStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Children = { ageGroup1Grid, ageGroup2Grid, ageGroup3Grid }
            };

            var ageStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical,
                Children = { ageLabel, ageGroupsStack }
            };
            Grid.SetRow(ageStack, 2);

            var profileGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                Children = { formGrid, ageStack }
            };
            Grid.SetColumn(profileGrid, 0);

            // Picture
            var defaultPicture = new CachedImage
            {
                WidthRequest = 255,
                HeightRequest = 255,
                Source = "DefaultImage",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                Transformations = { new CircleTransformation(10, "#FFFFFF") }
            };
            Grid.SetColumn(defaultPicture, 0);
            Grid.SetRow(defaultPicture, 0);
            var defaultPictureTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            defaultPictureTap.SetBinding(TapGestureRecognizer.CommandProperty, "PicCommand");
            defaultPicture.GestureRecognizers.Add(defaultPictureTap);

            DefaultImage = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { defaultPicture }
            };
            DefaultImage.SetBinding(VisualElement.IsVisibleProperty, "DefaultImageVisibility");

            imageSourceb = new CachedImage
            {
                WidthRequest = 255,
                HeightRequest = 255,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill,
                Transformations = { new CircleTransformation(10, "#FFFFFF") }
            };
            Grid.SetColumn(imageSourceb, 0);
            Grid.SetRow(imageSourceb, 0);
            imageSourceb.SetBinding(VisualElement.OpacityProperty, "OpacityValue");
            imageSourceb.SetBinding(CachedImage.SourceProperty, "ImageSourceb");
            var avatarTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            avatarTap.SetBinding(TapGestureRecognizer.CommandProperty, "PicCommand");
            imageSourceb.GestureRecognizers.Add(avatarTap);

            AvatarImage = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { imageSourceb }
            };
            AvatarImage.SetBinding(VisualElement.IsVisibleProperty, "AvatarImageVisibility");

            photoIcon = new ImageButton
            {
                Source = "iconphoto.png",
                Aspect = Aspect.AspectFit,
                WidthRequest = 138,
                HeightRequest = 85
            };
            var photoTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            photoTap.SetBinding(TapGestureRecognizer.CommandProperty, "PicCommand");
            photoIcon.GestureRecognizers.Add(photoTap);

            var photoStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { photoIcon }
            };
            photoStack.SetBinding(VisualElement.IsVisibleProperty, "ImageVisible");

            var pictureGrid = new Grid
            {
                Margin = new Thickness(0, 70, 100, 0),
                Children = { DefaultImage, AvatarImage, photoStack }
            };
            Grid.SetColumn(pictureGrid, 1);

            // Back and continue
            var backProfileButton = new RoundedCornerButton
            {
                Text = CreateProfilePageLabels.ButtonBack,
                FontFamily = "AlsaRex-Heavy",
                FontSize = 18,
                TextColor = lightBlue,
                BackgroundColor = Color.Transparent,
                WidthRequest = 130,
                HeightRequest = 45
            };
            backProfileButton.SetValue(RoundedCornerButton.BorderColorProperty, Color.White);
            backProfileButton.SetBinding(Button.CommandProperty, "ImageCommand");

            var backProfileGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(10),
                Children = { new StackLayout { Children = { backProfileButton } } }
            };
            Grid.SetColumn(backProfileGrid, 0);

            var continueShadow = new RoundedCornerButton
            {
                BackgroundColor = wine,
                HeightRequest = 43,
                WidthRequest = 130,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsEnabled = false
            };
            continueShadow.SetValue(RoundedCornerButton.BorderColorProperty, wine);

            var continueButton = new RoundedCornerButton
            {
                Text = CreateProfilePageLabels.ButtonContinue,
                FontFamily = "AlsaRex-Heavy",
                FontSize = 18,
                TextColor = lightBlue,
                BackgroundColor = Color.White,
                WidthRequest = 130,
                HeightRequest = 45
            };
            continueButton.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
            continueButton.SetBinding(Button.CommandProperty, "NavigatePage");

            var continueGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(10),
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 6, 0, 0), Children = { continueShadow } },
                    new StackLayout { Children = { continueButton } }
                }
            };
            Grid.SetColumn(continueGrid, 1);

            var navigationGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                Children = { backProfileGrid, continueGrid }
            };
            Grid.SetRow(navigationGrid, 1);
            Grid.SetColumnSpan(navigationGrid, 2);
            navigationGrid.SetBinding(VisualElement.IsVisibleProperty, "InverseEditProfile");

            var contentGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(6.8, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(3.2, GridUnitType.Star) }
                },
                Children = { profileGrid, pictureGrid, navigationGrid }
            };
            Grid.SetRow(contentGrid, 1);

            var mainGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(2.4, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(7.6, GridUnitType.Star) }
                },
                Children = { headerGrid, contentGrid }
            };
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);

            // Confirmation popup
            var overlay = new Grid
            {
                BackgroundColor = Color.FromHex("#0C0629"),
                Opacity = 0.7
            };

            RoundedBoxViewControl = new RoundedBoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.FromHex("#C3D9F3")
            };
            Grid.SetColumn(RoundedBoxViewControl, 0);
            Grid.SetColumnSpan(RoundedBoxViewControl, 3);
            Grid.SetRow(RoundedBoxViewControl, 0);
            Grid.SetRowSpan(RoundedBoxViewControl, 3);

            BtnClose = new Image
            {
                Source = "close.png",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            ImageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            ImageTap.SetBinding(TapGestureRecognizer.CommandProperty, "ModifyClose");
            BtnClose.GestureRecognizers.Add(ImageTap);

            BtnCloseLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Children = { BtnClose }
            };
            Grid.SetRow(BtnCloseLayout, 0);

            Heading1 = new MyLabel
            {
                Text = "Le modifiche al profilo verranno salvate  automaticamente. Vuoi continuare? ",
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = blue
            };
            Grid.SetRow(Heading1, 2);
            Heading1.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Heavy");

            Heading2 = new MyLabel
            {
                Text = "Clicca SI per confermare, NO per annullare le modifiche",
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = blue
            };
            Grid.SetRow(Heading2, 2);
            Heading2.SetValue(MyLabel.FontTypeProperty, "AlsaRex-Regular");

            var noShadow = new RoundedCornerButton
            {
                BackgroundColor = wine,
                HeightRequest = 45,
                WidthRequest = 120,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsEnabled = false
            };
            noShadow.SetValue(RoundedCornerButton.BorderColorProperty, wine);

            btnNO = new RoundedCornerButton
            {
                Text = "NO",
                FontFamily = "AlsaRex-Heavy",
                FontSize = 16,
                TextColor = lightBlue,
                BackgroundColor = Color.White,
                WidthRequest = 120,
                HeightRequest = 45
            };
            btnNO.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
            btnNO.SetBinding(Button.CommandProperty, "BackProfileCommand");

            var noGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 5, 0, 0), Children = { noShadow } },
                    new StackLayout { Children = { btnNO } }
                }
            };
            Grid.SetColumn(noGrid, 1);

            var yesShadow = new RoundedCornerButton
            {
                BackgroundColor = wine,
                HeightRequest = 45,
                WidthRequest = 120,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsEnabled = false
            };
            yesShadow.SetValue(RoundedCornerButton.BorderColorProperty, wine);

            btnSI = new RoundedCornerButton
            {
                Text = "SI",
                FontFamily = "AlsaRex-Heavy",
                FontSize = 16,
                TextColor = lightBlue,
                BackgroundColor = Color.White,
                WidthRequest = 120,
                HeightRequest = 45
            };
            btnSI.SetValue(RoundedCornerButton.BorderColorProperty, Color.Red);
            btnSI.SetBinding(Button.CommandProperty, "CompleteProfileCommand");

            var yesGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                Children =
                {
                    new StackLayout { Padding = new Thickness(0, 5, 0, 0), Children = { yesShadow } },
                    new StackLayout { Children = { btnSI } }
                }
            };
            Grid.SetColumn(yesGrid, 0);

            var answerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) }
                },
                Children = { noGrid, yesGrid }
            };
            Grid.SetRow(answerGrid, 3);

            var dialogGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(25, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(39, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(25, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(15, GridUnitType.Star) }
                },
                Children = { BtnCloseLayout, Heading1, Heading2, answerGrid }
            };
            Grid.SetColumn(dialogGrid, 1);
            Grid.SetRow(dialogGrid, 1);

            GridDeactivateSubscriptionPage = new Grid
            {
                Children = { RoundedBoxViewControl, dialogGrid }
            };

            Popup = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { overlay, GridDeactivateSubscriptionPage }
            };
            Popup.SetBinding(VisualElement.IsVisibleProperty, "ModifyPopUpVisible");
            AbsoluteLayout.SetLayoutBounds(Popup, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(Popup, AbsoluteLayoutFlags.All);
            var overlayTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            overlayTap.Tapped += OverlayImageTapped;
            Popup.GestureRecognizers.Add(overlayTap);

            Content = new Grid
            {
                Children = { background, mainGrid, Popup }
            };
        }
    }
}
