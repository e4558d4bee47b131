/*
 * Contract for a platform call that launches settings.
 */
namespace EvriNia.IDependencyServices
{
    public interface ISettingsHandler
	{
        void LaunchSettings();
	}
}
