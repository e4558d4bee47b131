/*
 * Subclasses Entry without adding any members or behavior.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class CustomEntry : Entry
    {
        public CustomEntry()
        {
        }
    }
}
