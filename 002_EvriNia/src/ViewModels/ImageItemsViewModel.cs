/*
 * Describes one image item: an ID, an image source, a title and a description, plus layout values
 * for alignment and the sizes of a back shape and of the title and description buttons. The
 * four-argument constructor stores those four values, creates ContentCoverflowSelected around
 * TileSelected, and picks DescriptionColor from the hour at which the instance was created.
 * TileSelected publishes the selected value on ImageItemsViewModelEvent through the base class's
 * eventAggregator. ImagePlay, HasFocus, ImageOpacity, ImageID, the alignments and the sizes call
 * OnPropertyChanged. ImageSource, Description, DescriptionColor and Title only store their fields.
 */
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.ComponentModel;
using EvriNia.PubSubEvents;
using EvriNia.Services;
using EvriNia.ViewModels.PubSubsEvents;
using Xfx;

namespace EvriNia.ViewModels
{
    public class ImageItemsViewModel : BaseViewModel
    {
        string imageSource;
        string imagePlay;
        bool hasFocus;
        string description;
        string descriptionColor;
        string title;
        /// <summary>
        /// Neither constructor sets the opacity, so it starts at 0.0.
        /// </summary>
        double imageOpacity;
        string imageID;
        string verticalAlignment;
        string horizontalAlignment;
        double backshapeheight;
        double backshapewidth;
        double titlelButtonheight;
        double titleButtonwidth;
        double descrButtonheight;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the time of day at
        /// which the instance was built, and the constructor reads it from here.
        /// </summary>
        TimeSpan currentTime = DateTime.Now.TimeOfDay;
        public string ImageSource
        {
            get { return imageSource; }
            set
            {
                imageSource = value;
            }
        }
        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        public string ImagePlay
        {
            get { return imagePlay; }
            set
            {
                imagePlay = value;
                OnPropertyChanged("ImagePlay");
            }
        }
        public bool HasFocus
        {
            get { return hasFocus; }
            set
            {
                hasFocus = value;
                OnPropertyChanged("HasFocus");
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
            }
        }
        public string DescriptionColor
        {
            get { return descriptionColor; }
            set
            {
                descriptionColor = value;
            }
        }
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
            }
        }
        public double ImageOpacity
        {
            get { return imageOpacity; }
            set
            {
                imageOpacity = value;
                OnPropertyChanged("ImageOpacity");
            }
        }
        public string ImageID
        {
            get { return imageID; }
            set
            {
                imageID = value;
                OnPropertyChanged("ImageID");
            }
        }
        public string VerticalAlignment
        {
            get { return verticalAlignment; }
            set
            {
                verticalAlignment = value;
                OnPropertyChanged("VerticalAlignment");
            }
        }
        public string HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set
            {
                horizontalAlignment = value;
                OnPropertyChanged("HorizontalAlignment");
            }
        }
        public double Backshapeheight
        {
            get { return backshapeheight; }
            set
            {
                backshapeheight = value;
                OnPropertyChanged("Backshapeheight");
            }
        }
        public double Backshapewidth
        {
            get { return backshapewidth; }
            set
            {
                backshapewidth = value;
                OnPropertyChanged("Backshapewidth");
            }
        }
        public double TitleButtonHeight
        {
            get { return titlelButtonheight; }
            set
            {
                titlelButtonheight = value;
                OnPropertyChanged("TitleButtonHeight");
            }
        }
        public double TitleButtonWidth
        {
            get { return titleButtonwidth; }
            set
            {
                titleButtonwidth = value;
                OnPropertyChanged("TitleButtonWidth");
            }
        }
        public double DescrButtonHeight
        {
            get { return descrButtonheight; }
            set
            {
                descrButtonheight = value;
                OnPropertyChanged("DescrButtonHeight");
            }
        }
        /// <summary>
        /// A public field, created only by the four-argument constructor.
        /// </summary>
        public DelegateCommand<string> ContentCoverflowSelected;
        /// <summary>
        /// Title comes before description in the parameter list, though the body assigns
        /// Description first. The order makes no difference because neither setter does more than
        /// store its field.
        /// </summary>
        public ImageItemsViewModel(string imageID, string imageSource, string title,string description)
        {
            ImageID = imageID;
            ImageSource = imageSource;
            Description = description;
            Title = title;
            ContentCoverflowSelected = new DelegateCommand<string>(TileSelected);
            SizeController();
            // The first colour covers 08:00 to 19:59. At 19:59 Hours is 19, so the first colour is
            // used. At 20:00 Hours is 20 and at 07:59 Hours is 7, so both give the second colour.
            // DescriptionColor is set only here and calls no OnPropertyChanged, so it does not
            // follow the clock afterwards.
            if (currentTime.Hours < 20 && currentTime.Hours >= 8)
            {
                DescriptionColor = "#143765";
            }
            else
            {
                DescriptionColor = "#ffffff";
            }
        }
        private void SizeController()
        {
        }
        /// <summary>
        /// Forwards obj as given, with no check for null or empty.
        /// </summary>
        public void TileSelected(string obj)
        {
            eventAggregator.GetEvent<ImageItemsViewModelEvent>().Publish(obj);
        }
        /// <summary>
        /// Leaves every value at its default: strings null, sizes and opacity 0, HasFocus false, no
        /// command and no DescriptionColor.
        /// </summary>
        public ImageItemsViewModel()
        {


        }

        /// <summary>
        /// Empty overrides of the base navigation hooks.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters param)
        {
        }
        public override void OnNavigatedFrom(NavigationParameters param)
        {

        }
    }
}
