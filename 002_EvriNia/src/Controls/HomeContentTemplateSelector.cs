/*
 * Hands back the same cell template for every item, whatever its type or content.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    class HomeContentTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate monster01Template;


        /// <summary>
        /// The template is built once and shared by all selections.
        /// </summary>
        public HomeContentTemplateSelector()
        {
            monster01Template = new DataTemplate(typeof(ContentViewCell01));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            
            return monster01Template;
            
        }
    }
}
