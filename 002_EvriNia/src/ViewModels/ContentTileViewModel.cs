/*
 * Represents one content tile with an upper and a lower item, each given as an ID, an image and a
 * rectangular image, plus a monster image and a main image. The full constructor stores these
 * values and then builds ContentTileSelected around TileSelected, which publishes the chosen item
 * ID through the base class's eventAggregator. PageType chooses the event: HomePage tiles publish
 * HomeTileSelectionEvent and every other page publishes CategoryTileSelectionEvent.
 * GetPagedContent raises a content request only for HomePage tiles. MonsterImage calls
 * OnPropertyChanged and the sizing and border properties go through SetProperty, while the IDs,
 * images and PageType are plain field writes.
 */
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using EvriNia.PubSubEvents;
using EvriNia.Services;
using EvriNia.ViewModels.PubSubsEvents;
using Xfx;

namespace EvriNia.ViewModels
{
    public class ContentTileViewModel : BaseViewModel, INotifyPropertyChanged
    {
        string _upID;
        string _upImage;
        string _upRectImage;
        string _downID;
        string _downImage;
        string _downRectImage;
        Constants.Pages _pageType;
        /// <summary>
        /// A public field, created only by the full constructor. The parameterless constructor
        /// leaves it null.
        /// </summary>
        public DelegateCommand<string> ContentTileSelected;

        /// <summary>
        /// Static, so a single reference is shared by every ContentTileViewModel instance. Nothing
        /// in this class assigns it.
        /// </summary>
        public static INavigationService _navigationService;

        string borderImageColor;
        string borderImageHeight;
        string buttonImageHeight;
        string buttonImageWidth;
        string monsterImageHeight;
        string monsterImageWidth;
        string monsterImage;
        string myImage;
        TimeSpan currentTime = DateTime.Now.TimeOfDay;

        /// <summary>
        /// Parameters run ID, image, rectangular image for the upper item and then the same three
        /// for the lower item, with monsterImage after both. pageType defaults to HomePage.
        /// </summary>
        public ContentTileViewModel(string myImage, string upID, string upImage, string upRectImage, string downId, string downImage, string downRectImage, string monsterImage, Constants.Pages pageType = Constants.Pages.HomePage)
        {
            MyImage = myImage;
            UpID = upID;
            UpImage = upImage;
            UpRectImage = upRectImage;
            DownID = downId;
            DownImage = downImage;
            DownRectImage = downRectImage;
            PageType = pageType;
            MonsterImage = monsterImage;
            getMonsterHeight();
            // The command is created last. TileSelected reads PageType each time it runs, not when
            // the command is built, so a later change to PageType changes the event used.
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        private void getMonsterHeight()
        {
        }
        public string BorderImageColor
        {
            get { return borderImageColor; }
            set
            {
                SetProperty(ref borderImageColor, value);
            }
        }
        public string BorderImageHeight
        {
            get { return borderImageHeight; }
            set
            {
                SetProperty(ref borderImageHeight, value);
            }
        }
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
        /// Any PageType other than HomePage, not only a category page, goes to
        /// CategoryTileSelectionEvent. Example: a tile built with the default pageType and selected
        /// with "42" publishes "42" on HomeTileSelectionEvent. itemId is forwarded unchecked.
        /// </summary>
        public void TileSelected(string itemId)
        {
            if (PageType == Constants.Pages.HomePage)
            {
                eventAggregator.GetEvent<HomeTileSelectionEvent>().Publish(itemId);             
            }
            else
            {
                eventAggregator.GetEvent<CategoryTileSelectionEvent>().Publish(itemId);
            }

        }
        /// <summary>
        /// Marked async but awaits nothing, so the returned Task is already complete when the call
        /// returns. For any page other than HomePage it publishes nothing.
        /// </summary>
        public async Task GetPagedContent()
        {
            if (PageType == Constants.Pages.HomePage)
            {
                // The payload is String.Empty, so subscribers get the signal with no data.
                eventAggregator.GetEvent<GetContentPage>().Publish(String.Empty);
            }
        }


        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
        }
        /// <summary>
        /// Sets the ID and image strings to empty rather than null, leaves MonsterImage and MyImage
        /// null, and creates no ContentTileSelected command.
        /// </summary>
        public ContentTileViewModel()
        {

            currentTime = DateTime.Now.TimeOfDay;
            UpID = String.Empty;
            // In a chained assignment the value of UpRectImage = String.Empty is String.Empty
            // itself, and that value is then stored in UpImage as well.
            UpImage = UpRectImage = String.Empty;
            DownID = DownRectImage = String.Empty;
            DownImage = String.Empty;
        }

        /// <summary>
        /// The only property in this class that calls OnPropertyChanged by name. The properties
        /// below store their fields with no notification call.
        /// </summary>
        public string MonsterImage
        {
            get { return monsterImage; }
            set
            {
                monsterImage = value;
                OnPropertyChanged("MonsterImage");
            }
        }

        public string MyImage
        {
            get { return myImage; }
            set
            {
                myImage = value;
            }
        }

        public string UpID {
            get { return _upID; }
            set
            {
                _upID = value;
            }
        }

        public string UpImage {
            get { return _upImage; }
            set { _upImage = value; }
       }

        public string DownID
        {
            get { return _downID; }
            set { _downID = value; }
        }

        public string DownImage
        {
            get { return _downImage; }
            set { _downImage = value; }
       }

        /// <summary>
        /// A plain field write with no notification call. TileSelected and GetPagedContent both
        /// branch on this value.
        /// </summary>
        public Constants.Pages PageType
        {
            get { return _pageType; }
            set
            {
                _pageType = value;
            }
        }

        public String UpRectImage {
            get { return _upRectImage; }
            set { _upRectImage = value; }
        }

        public String DownRectImage 
        {
            get { return _downRectImage; }
            set { _downRectImage = value; }
        }
    }
}
