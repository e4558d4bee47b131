/*
 * Derives from the Xamarin.Forms Switch with an empty constructor and no added members.
 */
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public class CustomSwitch : Switch
    {
        public CustomSwitch()
        {
        }
    }
}
