using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.Controls;

namespace EvriNia.Views
{
    /// <summary>
    /// Row template of the usage table (CustomGridDataTemplete) that ProfileUsagePage builds in
    /// code: each row is made from the item template of the list in ProfileUsagePage.xaml.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileUsageRowTemplate : GradientContentPage
    {
        public object[] parentValues;
        public ProfileUsagePage root;

        public ProfileUsageRowTemplate()
        {
            InitializeComponent();
        }

        public object LoadDataTemplate()
        {
            return ((ListView)Content).ItemTemplate.CreateContent();
        }
    }
}
