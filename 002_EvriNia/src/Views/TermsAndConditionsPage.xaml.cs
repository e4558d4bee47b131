using Xamarin.Forms;

namespace EvriNia.Views
{
    /// <summary>
    /// Conditions to use the APP view.
    /// </summary>
    /// 
    public partial class TermsAndConditionsPage : ContentPage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// 
        public TermsAndConditionsPage()
        {

            //Initializes the elements of the view
            this.InitializeComponent();

        }

        /// <summary>
        /// Disables the return button in the Page
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so the back button never
            // pops this page.
            return true;
        }
    }
}
