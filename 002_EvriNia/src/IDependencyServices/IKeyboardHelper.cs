/*
 * Contract for a platform call that hides the on-screen keyboard.
 */
namespace EvriNia.IDependencyServices
{
	public interface IKeyboardHelper
	{
		void HideKeyboard();
	}
}
