/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
namespace EvriNia.Views
{
	using ViewModels.Utilities;
	using Utilities;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TermsAndConditionsMobilePage : ContentPage
	{
		public TermsAndConditionsMobilePage()
		{
			// Builds the XAML-declared controls, which stay null until this runs.
			InitializeComponent();
		}
	}
}
