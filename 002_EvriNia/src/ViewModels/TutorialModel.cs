/*
 * Holds the data for one tutorial page: image paths, their visibility flags, page indicator text
 * and several text fields. Properties backed by fields go through Prism's SetProperty, so bound
 * views are told when they change.
 */
using Prism.Mvvm;

namespace EvriNia.ViewModels
{
    public class TutorialModel : BindableBase
    {
        public TutorialModel()
        {

        }

        string imageSource;
        public string ImageSource { get => imageSource; set => SetProperty(ref imageSource, value); }

        string backImageSource;
        public string BackImageSource { get => backImageSource; set => SetProperty(ref backImageSource, value); }

        bool imageVisibility;
        public bool ImageVisibility { get => imageVisibility; set => SetProperty(ref imageVisibility, value); }

        bool backimageVisibility;
        public bool BackImageVisibility { get => backimageVisibility; set => SetProperty(ref backimageVisibility, value); }

        string pageIndicators;
        public string PageIndicators { get => pageIndicators; set => SetProperty(ref pageIndicators, value); }

        /// <summary>
        /// This property and the ones below are plain auto-properties that raise no change
        /// notification, so a value changed after binding is not pushed to the view.
        /// </summary>
        public string Title { get; set; }
        public string Description { get; set; }
        public string Desc { get; set; }
        public string Desc1 { get; set; }
        public string Desc2 { get; set; }
        public string Desc3 { get; set; }
        public string Desc4 { get; set; }

        public bool IsVisible { get; set; }
    }
}
