using System.Reflection;
using EvriNia.DAL.Models;

namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Copies the server's page and pop-up labels into the static label classes of this namespace.
    /// Each class here is named like the DAL label model it takes its texts from; a member the
    /// model doesn't carry, and every member of a section the reply leaves out, keeps its value.
    /// </summary>
    public static class UtilityParserLabelConfiguration
    {
        public static void ParseConfigurationLabel(LabelConfiguration labelConfiguration)
        {
            foreach (object group in new object[] { labelConfiguration.LabelsPage, labelConfiguration.LabelsPopUp })
            {
                if (group == null)
                    continue;
                foreach (PropertyInfo section in group.GetType().GetProperties())
                {
                    object labels = section.GetValue(group);
                    var target = typeof(UtilityParserLabelConfiguration).GetTypeInfo().Assembly
                        .GetType(typeof(UtilityParserLabelConfiguration).Namespace + "." + section.PropertyType.Name);
                    if (labels == null || target == null)
                        continue;
                    foreach (PropertyInfo member in target.GetProperties(BindingFlags.Public | BindingFlags.Static))
                    {
                        PropertyInfo source = section.PropertyType.GetProperty(member.Name);
                        if (source != null)
                            member.SetValue(null, source.GetValue(labels));
                    }
                }
            }
        }
    }
}
