/*
 * Registered with the Xamarin.Forms DependencyService, it closes the soft keyboard through the
 * InputMethodManager of the activity held in Forms.Context, and then takes focus off the view that
 * had it.
 */
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;

[assembly: Xamarin.Forms.Dependency(typeof(KeyboardHelper))]
namespace EvriNia.Droid.DependencyServices
{
    public class KeyboardHelper : IKeyboardHelper
    {
        /// <summary>
        /// Hides the soft keyboard of the focused view of the current activity.
        /// </summary>
        public void HideKeyboard()
        {
            var activity = Xamarin.Forms.Forms.Context as Activity;
            var inputMethodManager = activity?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            // Nothing happens when Forms.Context is not an Activity or no view has focus.
            if (inputMethodManager != null && activity.CurrentFocus != null)
            {
                inputMethodManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                // Focus is cleared only after the window token has been read from the focused
                // view.
                activity.CurrentFocus.ClearFocus();
            }
        }
    }
}
