/*
 * Chooses one of three cell templates for each tile view model by comparing its MyImage string
 * against fixed values.
 */
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class GridDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate monster01Template;
        private readonly DataTemplate monster02Template;
        private readonly DataTemplate monster03Template;

        /// <summary>
        /// All three templates are built once here and reused for every item, rather than being
        /// rebuilt on each selection.
        /// </summary>
        public GridDataTemplateSelector()
        {
            monster01Template = new DataTemplate(typeof(ContentViewCell01));
            monster02Template = new DataTemplate(typeof(ContentViewCell02));
            monster03Template = new DataTemplate(typeof(ContentViewCell03));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var monster = item as ContentTileViewModel;
            // Items that are not ContentTileViewModel get no template.
            if (monster == null)
            {
                return null;
            }
            else
            {
                // The comparison is exact and case-sensitive, so "a" does not match here.
                if (monster.MyImage.Equals("A"))
                {
                    return monster01Template;
                }
                else if (monster.MyImage.Equals("B"))
                {
                    return monster02Template;
                }
                else
                {
                    // Any value other than exactly "A" or "B" ends here, e.g. "a" or "C".
                    return monster03Template;
                }
            }
        }
    }
}
