/*
 * Holds a recommendation tile with two images, each with an ID and a centre image, plus a border
 * colour, a tile size and audio and video flags. The full constructor stores the IDs and images
 * and creates ContentTileSelected around TileSelected. It also chooses BorderColor from the hour
 * at which the instance was created, using the same 08:00 to 19:59 window as ImageItemsViewModel.
 * TileSelected is private, so other code reaches it only through the command, and it publishes the
 * selected value on RecommendContentEvent.
 */
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using EvriNia.PubSubEvents;
using EvriNia.Services;
using EvriNia.ViewModels.PubSubsEvents;

namespace EvriNia.ViewModels
{
    public class RecommendContent : BaseViewModel
    {
        string firstImage;
        string secondImage;
        string firstImageID;
        string secondImageID;
        string firstCeterImage;
        string secondCenterImage;
        string borderColor;
        string tileSize;
        bool isAudio;
        bool isVideo;
        /// <summary>
        /// Set when the instance is created, before the constructor body reads it, so the border
        /// colour reflects the creation time only.
        /// </summary>
        TimeSpan currentTime = DateTime.Now.TimeOfDay;

        public DelegateCommand<string> ContentTileSelected;
        /// <summary>
        /// An instance field, unlike the static one in ContentTileViewModel. Nothing in this class
        /// assigns it.
        /// </summary>
        public INavigationService _navigationService;
        /// <summary>
        /// Not set by either constructor, so it stays null unless assigned later.
        /// </summary>
        public string TileSize
        {
            get { return tileSize; }
            set
            {
                tileSize = value;
            }
        }
        public string FirstImage
        {
            get { return firstImage; }
            set
            {
                firstImage = value;
            }
        }
        public string FirstImageID
        {
            get { return firstImageID; }
            set
            {
                firstImageID = value;
            }
        }
        public string SecondImage
        {
            get { return secondImage; }
            set
            {
                secondImage = value;
            }
        }
        public string SecondImageID
        {
            get { return secondImageID; }
            set
            {
                secondImageID = value;
            }
        }
        public string FirstCeterImage
        {
            get { return borderColor; }
            set
            {
                SetProperty(ref borderColor, value);
            }
        }
        public string BorderColor
        {
            get { return firstCeterImage; }
            set
            {
                SetProperty(ref firstCeterImage, value);
            }
        }

        /// <summary>
        /// IsAudio and IsVideo call OnPropertyChanged, but no constructor sets them, so both start
        /// false.
        /// </summary>
        public bool IsAudio
        {
            get { return isAudio; }
            set
            {
                isAudio = value;
                OnPropertyChanged("IsAudio");
            }
        }
        public bool IsVideo
        {
            get { return isVideo; }
            set
            {
                isVideo = value;
                OnPropertyChanged("IsVideo");
            }
        }
        public string SecondCenterImage
        {
            get { return secondCenterImage; }
            set
            {
                SetProperty(ref secondCenterImage, value);
            }
        }

        public RecommendContent(string firstImageID, string firstImage, string secondImageID, string secondImage, string firstCenterImage, string secondCenterImage)
        {
            // Writes the ID and image fields directly rather than through their properties. Those
            // setters only store the value, so the result is the same.
            this.firstImageID = firstImageID;
            this.firstImage = firstImage;
            this.secondImageID = secondImageID;
            this.secondImage = secondImage;
            // The centre images go through their setters, which call SetProperty.
            FirstCeterImage = firstCenterImage;
            SecondCenterImage = secondCenterImage;
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
            // Example: created at 08:00, Hours is 8 and BorderColor becomes "#08488e". Created at
            // 20:15, Hours is 20 and it becomes "#4cb0fe".
            if (currentTime.Hours < 20 && currentTime.Hours >= 8)
            {
                BorderColor = "#08488e";
            }
            else
            {
                BorderColor = "#4cb0fe";
            }

        }
        /// <summary>
        /// Passes obj to the event unchanged, with no check for null or empty.
        /// </summary>
        private void TileSelected(string obj)
        {
            eventAggregator.GetEvent<RecommendContentEvent>().Publish(obj);
        }
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
        }

        /// <summary>
        /// Leaves all values at their defaults: null strings, false flags, no command and no
        /// BorderColor.
        /// </summary>
        public RecommendContent()
        {

        }

    }
}
