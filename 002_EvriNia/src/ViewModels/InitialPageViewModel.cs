using Prism.Navigation;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Template start page (tablet only) showing a single text.
    /// </summary>
    public class InitialPageViewModel : BaseViewModel
    {
        private string mainText;

        public string MainText
        {
            get { return mainText; }
            set { SetProperty(ref mainText, value); }
        }

        public InitialPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
