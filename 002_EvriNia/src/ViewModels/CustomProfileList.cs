/*
 * Holds one profile entry (id, name, image and an optional default flag) for display, and carries
 * a command that reacts when the entry's tile is chosen. Values come in through either constructor
 * and are stored through SetProperty in the property setters. Choosing a tile runs TileSelected,
 * which publishes the command's string argument on the RecommendContentEvent through the shared
 * eventAggregator.
 */
using Prism.Commands;
using Prism.Navigation;
using EvriNia.DAL.Models;
using EvriNia.ViewModels.PubSubsEvents;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    public class CustomProfileList : BaseViewModel
    {

        #region private feilds
        private int profileId;
        private string profileName;
        private string profleImage;
        /// <summary>
        /// Nullable, so an entry can be default, not default, or left unknown as null.
        /// </summary>
        private bool? isDefault;
        #endregion
        #region public props
        public int ProfileId
        {
            get
            {
                return profileId;
            }

            set
            {
                SetProperty(ref profileId, value);
            }
        }

        public string ProfileName
        {
            get
            {
                return profileName;
            }

            set
            {
                SetProperty(ref profileName, value);
            }
        }

        public string ProfleImage
        {
            get
            {
                return profleImage;
            }

            set
            {
                SetProperty(ref profleImage, value);
            }
        }

        public bool? IsDefault
        {
            get
            {
                return isDefault;
            }

            set
            {
                SetProperty(ref isDefault, value);
            }
        }


        #endregion
        #region Commands

        /// <summary>
        /// Both constructors create this command, so it is set on every instance; its string
        /// argument goes unchanged to TileSelected.
        /// </summary>
        public DelegateCommand<string> ContentTileSelected;
        #endregion
        /// <summary>
        /// The argument order is id, image, name, flag, which differs from the property order, so
        /// callers must pass the image before the name.
        /// </summary>
        public CustomProfileList(int Id, string Image, string Profilename, bool? IsDefault)
        {
            this.ProfileId = Id;
            this.ProfleImage = Image;
            this.ProfileName = Profilename;
            this.IsDefault = IsDefault;
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        /// <summary>
        /// Under either device style the same string is published unchanged, so subscribers receive
        /// the tile's argument as given.
        /// </summary>
        private void TileSelected(string obj)
        {
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
            {
                BaseViewModel.eventAggregator.GetEvent<EvriNia.ViewModels.PubSubsEvents.RecommendContentEvent>().Publish(obj);
            }
            else
            {
                // On tablets the grid's renderer runs the first item's command for every tile,
                // with the tapped profile's id as the parameter, so the parameter is published.
                BaseViewModel.eventAggregator.GetEvent<EvriNia.ViewModels.PubSubsEvents.RecommendContentEvent>().Publish(obj);
            }
        }

        /// <summary>
        /// Only the command is set here: ProfileId stays 0, and the name, image and flag stay null.
        /// </summary>
        public CustomProfileList()
        {
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }
        /// <summary>
        /// Both navigation overrides are empty, so navigating to or from this entry changes
        /// nothing.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
        }
    }
}
