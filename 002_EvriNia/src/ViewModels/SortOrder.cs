namespace EvriNia.ViewModels
{
    using Unity;
    using Prism.Commands;
    using Prism.Navigation;
    using EvriNia.DAL;
    using EvriNia.IDependencyServices;
    using EvriNia.PubSubEvents;
    using EvriNia.ViewModels.PubSubsEvents;

    /// <summary>
    /// View model for one sort-order tile. Unlike the other tiles, its command takes an int?, so
    /// the view must bind a numeric parameter. A tap publishes that value through
    /// SortOrderSelectionEvent.
    /// </summary>
    public class sortOrder : BaseViewModel
    {
        /// <summary>
        /// Get the Id of a Sort Order
        /// </summary>
        private int? sortID;

        /// <summary>
        /// Get the Title of a Sort Order
        /// </summary>
        private string sortName;

        /// <summary>
        /// Get whether the Sort Order is the default
        /// </summary>
        private bool? sortDefault;

        /// <summary>
        /// Defines the ContentTileSelected
        /// </summary>
        public DelegateCommand<int?> ContentTileSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="sortOrder" /> class.
        /// </summary>
        /// <param name="id">The id<see cref="int?"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <param name="isdefault">The isdefault<see cref="bool?"/></param>
        public sortOrder(int? id, string name, bool? isdefault)
        {
            this.SortID = id;
            this.SortName = name;
            this.SortDefault = isdefault;
            // The command type int? must match the payload type of SortOrderSelectionEvent, or
            // Publish will not compile.
            ContentTileSelected = new DelegateCommand<int?>(TileSelected);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="sortOrder" /> class.
        /// </summary>
        public sortOrder()
        {
            ContentTileSelected = new DelegateCommand<int?>(TileSelected);
        }

        /// <summary>
        /// The TileSelected
        /// </summary>
        /// <param name="obj">The obj<see cref="int?"/></param>
        void TileSelected(int? obj)
        {
            // A null parameter is published as null, so subscribers must handle a missing sort id.
            eventAggregator.GetEvent<SortOrderSelectionEvent>().Publish(obj);
        }

        /// <summary>
        /// Gets or sets the SortID
        /// </summary>
        public int? SortID
        {
            get { return sortID; }
            set { this.SetProperty(ref sortID, value); }
        }

        /// <summary>
        /// Gets or sets the SortName
        /// </summary>
        public string SortName
        {
            get { return sortName; }
            set { this.SetProperty(ref sortName, value); }


        }

        /// <summary>
        /// Gets or sets the SortDefault
        /// </summary>
        public bool? SortDefault
        {
            get { return sortDefault; }
            set { this.SetProperty(ref sortDefault, value); }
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
    /// Holds the same data as sortOrder, but its command takes a string and publishes
    /// RecommendContentEvent, the same event the category tiles use. A tap here therefore reaches
    /// the category-selection subscribers, not the sort-order ones.
    /// </summary>
    public class DefaultsortOrder : BaseViewModel
    {
        /// <summary>
        /// Get the Id of a Sort Order
        /// </summary>
        private int? sortID;

        /// <summary>
        /// Get the Title of a Sort Order
        /// </summary>
        private string sortName;

        /// <summary>
        /// Get whether the Sort Order is the default
        /// </summary>
        private bool? sortDefault;

        /// <summary>
        /// Defines the ContentTileSelected
        /// </summary>
        public DelegateCommand<string> ContentTileSelected;

        /// <summary>
        /// SortDefault is stored as given and nothing here checks it. Null, true and false all pass
        /// through unchanged.
        /// </summary>
        public DefaultsortOrder(int? id, string name, bool? isdefault)
        {
            this.SortID = id;
            this.SortName = name;
            this.SortDefault = isdefault;
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultsortOrder" /> class.
        /// </summary>
        public DefaultsortOrder()
        {
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        /// <summary>
        /// The TileSelected
        /// </summary>
        /// <param name="obj">The obj<see cref="string"/></param>
        void TileSelected(string obj)
        {
            // The payload is the bound string parameter, not SortID.
            eventAggregator.GetEvent<RecommendContentEvent>().Publish(obj);
        }


        /// <summary>
        /// Gets or sets the SortID
        /// </summary>
        public int? SortID
        {
            get { return sortID; }
            set { this.SetProperty(ref sortID, value); }
        }

        /// <summary>
        /// Gets or sets the SortName
        /// </summary>
        public string SortName
        {
            get { return sortName; }
            set { this.SetProperty(ref sortName, value); }


        }

        /// <summary>
        /// Gets or sets the SortDefault
        /// </summary>
        public bool? SortDefault
        {
            get { return sortDefault; }
            set { this.SetProperty(ref sortDefault, value); }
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
