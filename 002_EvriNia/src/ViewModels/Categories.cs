namespace EvriNia.ViewModels
{
    using Unity;
    using Prism.Commands;
    using Prism.Navigation;
    using EvriNia.DAL;
    using EvriNia.DAL.Models;
    using EvriNia.IDependencyServices;
    using EvriNia.PubSubEvents;
    using EvriNia.ServiceImplemetation;
    using EvriNia.ViewModels.PubSubsEvents;

    /// <summary>
    /// View model for one category tile. It holds the tile's title, id and colours, and passes a
    /// tapped tile's string parameter on through RecommendContentEvent. The screen that subscribes
    /// to that event decides what the tap does.
    /// </summary>
    public class Categories : BaseViewModel
    {
        /// <summary>
        /// Get the Title of a Category
        /// </summary>
        private string categoryName;

        /// <summary>
        /// Get the Id of a Category
        /// </summary>
        private int? categoryID;

        /// <summary>
        /// Get the BackColor of a Category
        /// </summary>
        private string categoryBackColor;

        /// <summary>
        /// Get the ForeColor of a Category
        /// </summary>
        private string categoryForeColor;

        /// <summary>
        /// Defines the ContentTileSelected
        /// </summary>
        public DelegateCommand<string> ContentTileSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="Categories" /> class.
        /// </summary>
        /// <param name="name">The name<see cref="string"/></param>
        /// <param name="id">The id<see cref="int?"/></param>
        /// <param name="categorybackcolor">The categorybackcolor<see cref="string"/></param>
        /// <param name="categoryforecolor">The categoryforecolor<see cref="string"/></param>
        public Categories(string name, int? id, string categorybackcolor, string categoryforecolor)
        {
            this.CategoryName = name;
            this.CategoryID = id;
            this.CategoryBackColor = categorybackcolor;
            this.CategoryForeColor = categoryforecolor;
            // Both constructors create the command. A tile built with either one can be bound
            // without a null command.
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        /// <summary>
        /// The TileSelected
        /// </summary>
        /// <param name="obj">The obj<see cref="string"/></param>
        void TileSelected(string obj)
        {
            // The payload is the command parameter as the view binds it, not CategoryID. An
            // unbound parameter publishes null.
            eventAggregator.GetEvent<RecommendContentEvent>().Publish(obj);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Categories" /> class.
        /// </summary>
        public Categories()
        {
            // The parameterless constructor leaves name, id and colours at null until they are set
            // through the properties. SetProperty then raises change notifications for the bound
            // tile.
            ContentTileSelected = new DelegateCommand<string>(TileSelected);
        }

        /// <summary>
        /// Gets or sets the CategoryName
        /// </summary>
        public string CategoryName
        {
            get { return categoryName; }
            set { this.SetProperty(ref categoryName, value); }
        }

        /// <summary>
        /// Gets or sets the CategoryID
        /// </summary>
        public int? CategoryID
        {
            get { return categoryID; }
            set { this.SetProperty(ref categoryID, value); }
        }

        /// <summary>
        /// Gets or sets the CategoryBackColor
        /// </summary>
        public string CategoryBackColor
        {
            get { return categoryBackColor; }
            set { this.SetProperty(ref categoryBackColor, value); }
        }

        /// <summary>
        /// Gets or sets the CategoryForeColor
        /// </summary>
        public string CategoryForeColor
        {
            get { return categoryForeColor; }
            set { this.SetProperty(ref categoryForeColor, value); }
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
