namespace EvriNia.IDependencyServices
{
    /// <summary>
    /// Contract for platform launcher-mode handling: activating, resetting, disabling and exiting
    /// it, plus checks for default launcher status, the deactivate button and device qualification.
    /// </summary>
    public interface ILauncherModeService
    {
        void DisableLauncehrQuitApp();

        void ResetLauncher();

        void Disable();

        void ExitFromLauncherMode();

        void CheckMainActivity();

        bool IsMyLauncherDefault();

        bool ShowDeactiveButton();

        void ActiveLauncherMode();

        void AbilityLauncherActivity();

        bool IsDeviceQualified();
    }
}
