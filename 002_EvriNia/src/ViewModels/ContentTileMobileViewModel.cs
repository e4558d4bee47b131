/*
 * Holds the display state for one mobile content tile: a monster number, two monster images, four
 * tile images each paired with an ID, and two flags for the grids that hold them. All values
 * arrive through the full constructor, which copies each argument into its matching property and
 * then calls getMobileMonsterHeight. Every property except PageType stores its value through the
 * base class's SetProperty, while PageType writes its field directly. Nothing in this class
 * assigns the button and monster image sizes or FourthTitleMargin, so they stay null or zero
 * unless other code sets them.
 */
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using EvriNia.PubSubEvents;
using EvriNia.Services;
using EvriNia.ViewModels.PubSubsEvents;
using Prism;
using Prism.Navigation;
using Prism.Commands;

namespace EvriNia.ViewModels
{
    public class ContentTileMobileViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the properties below. The full constructor fills each one once, and
        /// the parameterless constructor leaves them at their defaults.
        /// </summary>
        string firstMonster;
        string secondMonster;
        string firstTile;
        string firstTileID;
        string secondTile;
        string secondTileID;
        /// <summary>
        /// thridTile and thridTileID back ThirdTile and ThirdTileID. The fourth ID is held in
        /// fourthTitleID behind FourthTitleID, so property names differ between the third and
        /// fourth pairs.
        /// </summary>
        string thridTile;
        string thridTileID;
        string fourthTile;
        string fourthTitleID;
        string monsterNo;
        bool firstGridVisible;
        bool secondGridVisible;

        /// <summary>
        /// Which page the tile belongs to. It is HomePage when the full constructor gets no
        /// pageType argument, and the enum's zero value when the parameterless constructor is used.
        /// </summary>
        Constants.Pages _pageType;
        string buttonImageHeight;
        string buttonImageWidth;
        string monsterImageHeight;
        string monsterImageWidth;
        /// <summary>
        /// An int, unlike the string-typed sizes above, so it starts at 0 rather than null.
        /// </summary>
        int fourthTitleMargin;
        public string FirstMonster
        {
            get { return firstMonster; }
            set
            {
                SetProperty(ref firstMonster, value);
            }
        }
        public string SecondMonster
        {
            get { return secondMonster; }
            set
            {
                SetProperty(ref secondMonster, value);
            }
        }
        public string FirstTile
        {
            get { return firstTile; }
            set
            {
                SetProperty(ref firstTile, value);
            }
        }
        public string FirstTileID
        {
            get { return firstTileID; }
            set
            {
                SetProperty(ref firstTileID, value);
            }
        }
        public string SecondTile
        {
            get { return secondTile; }
            set
            {
                SetProperty(ref secondTile, value);
            }
        }
        public string SecondTileID
        {
            get { return secondTileID; }
            set
            {
                SetProperty(ref secondTileID, value);
            }
        }
        public string ThirdTile
        {
            get { return thridTile; }
            set
            {
                SetProperty(ref thridTile, value);
            }
        }
        public string ThirdTileID
        {
            get { return thridTileID; }
            set
            {
                SetProperty(ref thridTileID, value);
            }
        }
        public string FourthTile
        {
            get { return fourthTile; }
            set
            {
                SetProperty(ref fourthTile, value);
            }
        }
        public string FourthTitleID
        {
            get { return fourthTitleID; }
            set
            {
                SetProperty(ref fourthTitleID, value);
            }
        }
        public string MonsterNo
        {
            get { return monsterNo; }
            set
            {
                SetProperty(ref monsterNo, value);
            }
        }
        public bool FirstGridVisible
        {
            get { return firstGridVisible; }
            set
            {
                SetProperty(ref firstGridVisible, value);
            }
        }
        public bool SecondGridVisible
        {
            get { return secondGridVisible; }
            set
            {
                SetProperty(ref secondGridVisible, value);
            }
        }
        /// <summary>
        /// Writes the field without SetProperty, so assigning it does none of the extra work the
        /// other setters do through SetProperty. The constructor assigns it before any other
        /// property.
        /// </summary>
        public Constants.Pages PageType
        {
            get { return _pageType; }
            set
            {
                _pageType = value;
            }
        }
        /// <summary>
        /// The pageType argument is stored in PageType.
        /// </summary>
        public ContentTileMobileViewModel(string monsterno,
                    string firstMonster,
                    string secondMonster,
                    string firstID, string firstImage,
                    string secondID, string secondImage,
                    string thirdID, string thirdImage,
                    string fourthID, string fourthImage,
                    bool firstGrid, bool secondGrid, Constants.Pages pageType = Constants.Pages.HomePage)
        {
            // Arguments are copied in parameter order. Each pair arrives as ID then image (firstID
            // then firstImage, and so on), so a caller that swaps the two would put an image path
            // into an ID property.
            PageType = pageType;
            MonsterNo = monsterno;
            FirstMonster = firstMonster;
            SecondMonster = secondMonster;
            FirstTileID = firstID;
            FirstTile = firstImage;
            SecondTileID = secondID;
            SecondTile = secondImage;
            ThirdTileID = thirdID;
            ThirdTile = thirdImage;
            FourthTitleID = fourthID;
            FourthTile = fourthImage;
            FirstGridVisible = firstGrid;
            SecondGridVisible = secondGrid;
            FirstGridVisible = firstGrid;
            SecondGridVisible = secondGrid;
            // Runs only after every property above has been assigned.
            getMobileMonsterHeight();
        }
        /// <summary>
        /// Image sizes are kept as strings, not numbers, and no code in this class assigns them.
        /// </summary>
        public string ButtonImageHeight
        {
            get { return buttonImageHeight; }
            set
            {
                SetProperty(ref buttonImageHeight, value);
            }
        }
        public string ButtonImageWidth
        {
            get { return buttonImageWidth; }
            set
            {
                SetProperty(ref buttonImageWidth, value);
            }
        }
        public string MonsterImageHeight
        {
            get { return monsterImageHeight; }
            set
            {
                SetProperty(ref monsterImageHeight, value);
            }
        }
        public string MonsterImageWidth
        {
            get { return monsterImageWidth; }
            set
            {
                SetProperty(ref monsterImageWidth, value);
            }
        }
        /// <summary>
        /// The only numeric sizing value here. It stays 0 unless something outside the constructors
        /// sets it.
        /// </summary>
        public int FourthTitleMargin
        {
            get { return fourthTitleMargin; }
            set
            {
                SetProperty(ref fourthTitleMargin, value);
            }
        }
        /// <summary>
        /// Leaves every string null, both grid flags false, PageType at the enum's zero value and
        /// FourthTitleMargin at 0. It does not call getMobileMonsterHeight.
        /// </summary>
        public ContentTileMobileViewModel()
        {
        }
        private void getMobileMonsterHeight()
        {
        }

        /// <summary>
        /// Overrides of the base navigation hooks with empty bodies, so navigating to or from this
        /// view model does nothing here.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters param)
        {
        }

        public override void OnNavigatedTo(NavigationParameters param)
        {
            
        }
    }
}
