using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// The view the secure player renderer draws into; MediaControl adds the playback state.
    /// </summary>
    public class SecurePlayer : View
    {
    }
}
