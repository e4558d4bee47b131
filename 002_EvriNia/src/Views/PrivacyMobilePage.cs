/*
 * A Xamarin.Forms page whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views 
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PrivacyMobilePage : ContentPage
	{
		public PrivacyMobilePage ()
		{
			InitializeComponent ();
		}
	}
}
