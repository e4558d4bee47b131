namespace EvriNia.ViewModels
{
    using Prism.Commands;
    using Prism.Navigation;
    using PubSubEvents;
    using System.Net.Http;
    using EvriNia.DAL;
    using Xfx;

    /// <summary>
    /// View model for one age-group tile. A tap publishes AgeGroupSelectionEvent with the command's
    /// string parameter, so listeners receive whatever the view binds, not AgeID.
    /// </summary>
    public class TargetAudience : BaseViewModel
    {
        /// <summary>
        /// Get the Id of an Age
        /// </summary>
        private int? ageID;

        /// <summary>
        /// Get the Title of an Age
        /// </summary>
        private string ageGroup;

        /// <summary>
        /// Get the BackColor of an Age
        /// </summary>
        private string ageColor;

        /// <summary>
        /// Get the ForeColor of an Age
        /// </summary>
        private string ageForeColor;

        /// <summary>
        /// Defines the ContentTileSelected
        /// </summary>
        public DelegateCommand<string> ContentTileSelected;

        /// <summary>
        /// Gets or sets the AgeID
        /// </summary>
        public int? AgeID
        {
            get { return ageID; }
            set { this.SetProperty(ref ageID, value); }
        }

        /// <summary>
        /// Gets or sets the AgeGroup
        /// </summary>
        public string AgeGroup
        {
            get { return ageGroup; }
            set { this.SetProperty(ref ageGroup, value); }


        }

        /// <summary>
        /// Gets or sets the AgeColor
        /// </summary>
        public string AgeColor
        {
            get { return ageColor; }
            set { this.SetProperty(ref ageColor, value); }
        }

        /// <summary>
        /// Gets or sets the AgeForeColor
        /// </summary>
        public string AgeForeColor
        {
            get { return ageForeColor; }
            set { this.SetProperty(ref ageForeColor, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetAudience" /> class.
        /// </summary>
        /// <param name="agegroup">The agegroup<see cref="string"/></param>
        /// <param name="id">The id<see cref="int?"/></param>
        /// <param name="agecolor">The agecolor<see cref="string"/></param>
        /// <param name="ageforecolor">The ageforecolor<see cref="string"/></param>
        public TargetAudience(string agegroup, int? id, string agecolor, string ageforecolor)
        {
            this.AgeGroup = agegroup;
            this.AgeID = id;
            this.AgeColor = agecolor;
            this.AgeForeColor = ageforecolor;
            // The command is created in both constructors, so a tile made without arguments still
            // responds to taps.
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        /// <summary>
        /// The TileSelected
        /// </summary>
        /// <param name="obj">The obj<see cref="string"/></param>
        void TileSelected(string obj)
        {
            // The payload is passed through unchanged. A null parameter from the view is published
            // as null.
            eventAggregator.GetEvent<AgeGroupSelectionEvent>().Publish(obj);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetAudience" /> class.
        /// </summary>
        public TargetAudience()
        {
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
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
}
