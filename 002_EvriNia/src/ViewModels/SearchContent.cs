namespace EvriNia.ViewModels
{
    using Unity;
    using Prism.Commands;
    using Prism.Navigation;
    using PubSubEvents;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using EvriNia.DAL;
    using EvriNia.DAL.Models;
    using EvriNia.IDependencyServices;
    using EvriNia.ServiceImplemetation;
    using Xamarin.Forms;

    /// <summary>
    /// View model for one search-result cell that pairs an upper and a lower image, each with its
    /// own id. IsVisibile says whether the lower half exists. Tapping publishes the bound id
    /// through SearchSelectionEvent.
    /// </summary>
    public class SearchContent : BaseViewModel
    {
        /// <summary>
        /// Get the UpImage
        /// </summary>
        private string upImage;

        /// <summary>
        /// Get the DownImage
        /// </summary>
        private string downImage;

        /// <summary>
        /// Get the UpImageID
        /// </summary>
        private string upImageID;

        /// <summary>
        /// Get the DownImageID
        /// </summary>
        private string downImageID;

        /// <summary>
        /// Defines the SelectedSearchContent
        /// </summary>
        public DelegateCommand<string> SelectedSearchContent;

        /// <summary>
        /// Gets or sets the HeightTile
        /// </summary>
        public string HeightTile { get => heightTile; set => heightTile = value; }

        /// <summary>
        /// Gets or sets the WidthTile
        /// </summary>
        public string WidthTile
        {
            // HeightTile, WidthTile and the four image properties use plain setters that raise no
            // change notification. Changing them after binding does not update the view, unlike
            // the center images and the Is* flags.
            get => widthTile;
            set => widthTile = value;
        }

        /// <summary>
        /// Gets or sets the UpImage
        /// </summary>
        public string UpImage
        {
            get => upImage;
            set => upImage = value;
        }

        /// <summary>
        /// Gets or sets the UpImageID
        /// </summary>
        public string UpImageID
        {
            get => upImageID;
            set => upImageID = value;
        }

        /// <summary>
        /// Gets or sets the DownImage
        /// </summary>
        public string DownImage
        {
            get => downImage;
            set => downImage = value;
        }

        /// <summary>
        /// Gets or sets the DownImageID
        /// </summary>
        public string DownImageID
        {
            get => downImageID;
            set => downImageID = value;
        }

        /// <summary>
        /// Get the UpCenterImage
        /// </summary>
        private string upCenterImage;

        /// <summary>
        /// Get the DownCenterImage
        /// </summary>
        private string downCenterImage;

        /// <summary>
        /// Gets or sets the UpCenterImage
        /// </summary>
        public string UpCenterImage
        {
            get { return upCenterImage; }
            set { this.SetProperty(ref upCenterImage, value); }
        }

        /// <summary>
        /// Get the HeightTile
        /// </summary>
        private string heightTile;

        /// <summary>
        /// Get the WidthTile
        /// </summary>
        private string widthTile;

        /// <summary>
        /// Get the isVisibile
        /// </summary>
        private bool isVisibile;

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged, because it does
        /// not go through SetProperty.
        /// </summary>
        public bool IsVisibile
        {
            get { return isVisibile; }
            set
            {
                isVisibile = value;
                OnPropertyChanged("IsVisibile");
            }
        }

        /// <summary>
        /// Get the isAudio
        /// </summary>
        private bool isAudio;

        /// <summary>
        /// IsAudio, IsVideo and IsGame are never set here. They stay false unless a caller assigns
        /// them.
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

        /// <summary>
        /// Get the isVideo
        /// </summary>
        private bool isVideo;

        public bool IsVideo
        {
            get { return isVideo; }
            set
            {
                isVideo = value;

                OnPropertyChanged("IsVideo");
            }
        }

        /// <summary>
        /// Get the isGame
        /// </summary>
        private bool isGame;

        public bool IsGame
        {
            get { return isGame; }
            set
            {
                isGame = value;

                OnPropertyChanged("IsGame");
            }
        }

        /// <summary>
        /// Gets or sets the DownCenterImage
        /// </summary>
        public string DownCenterImage
        {
            get { return downCenterImage; }
            set { this.SetProperty(ref downCenterImage, value); }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchContent" /> class.
        /// </summary>
        /// <param name="upImageID">The upImageID<see cref="string"/></param>
        /// <param name="upImage">The upImage<see cref="string"/></param>
        /// <param name="downImageID">The downImageID<see cref="string"/></param>
        /// <param name="downImage">The downImage<see cref="string"/></param>
        /// <param name="upCenterImage">The upCenterImage<see cref="string"/></param>
        /// <param name="downCenterImage">The downCenterImage<see cref="string"/></param>
        public SearchContent(string upImageID, string upImage, string downImageID, string downImage, string upCenterImage, string downCenterImage)
        {
            this.UpImageID = upImageID;
            this.UpImage = upImage;
            this.DownImageID = downImageID;
            this.DownImage = downImage;
            this.UpCenterImage = upCenterImage;
            this.DownCenterImage = downCenterImage;
            // A result with no lower image hides the lower half, so an odd final item shows only
            // its upper image. Null and empty string count alike.
            if (string.IsNullOrEmpty(downImage))
            {
                this.IsVisibile = false;
            }
            else
            {
                this.IsVisibile = true;
            }
            // The parameterless constructor also creates this command, but leaves IsVisibile
            // false, which hides the lower image.
            SelectedSearchContent = new DelegateCommand<string>(SelectedSearch);
        }

        /// <summary>
        /// The SelectedSearch
        /// </summary>
        /// <param name="id">The id<see cref="string"/></param>
        private void SelectedSearch(string id)
        {
            // The id comes from the view's command parameter. The view decides whether the upper
            // or lower image id is published.
            eventAggregator.GetEvent<SearchSelectionEvent>().Publish(id);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchContent" /> class.
        /// </summary>
        public SearchContent()
        {
            this.SelectedSearchContent = new DelegateCommand<string>(SelectedSearch);
        }



        /// <summary>
        /// Only publishes a request for the next page with the fixed payload "paging". Subscribers
        /// do the loading, so the returned task completes without awaiting anything.
        /// </summary>
        public async Task GetPagedContent()
        {
            eventAggregator.GetEvent<GetContentSearchPage>().Publish("paging");
        }

        /// <summary>
        /// The OnNavigatedFrom
        /// </summary>
        /// <param name="parameters">The parameters<see cref="NavigationParameters"/></param>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {

        }

        /// <summary>
        /// The OnNavigatedTo
        /// </summary>
        /// <param name="parameters">The parameters<see cref="NavigationParameters"/></param>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {

        }
    }

    /// <summary>
    /// Deserialisation shape for a search response. The property name searchResults must match the
    /// JSON key.
    /// </summary>
    public class SearchJsonValues
    {
        /// <summary>
        /// Gets or sets the searchResults
        /// </summary>
        public List<Content> searchResults { get; set; }
    }
}
