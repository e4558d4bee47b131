/*
 * Subclasses DatePicker without adding any members or behavior.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class CustomDatePicker : DatePicker
    {
        public CustomDatePicker()
        {
        }
    }
}
