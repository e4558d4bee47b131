/*
 * Puts the app into and out of a launcher mode, in which this package acts as the device's home
 * screen, and reports whether that mode or a kiosk mode is on. Entering toggles a pair of
 * placeholder launcher components through the PackageManager and, while the app is not yet the
 * resolved home activity, opens a home selector for result; IsDeviceQualified toggles a second
 * pair instead on matching devices. The four exit paths share one teardown: write the kiosk-mode
 * preference false, stop KioskService, clear the package's preferred activities and reset the
 * placeholders, then either restart MainActivity or leave the app. Two fields carry state between
 * calls: isLauncherModeOn, read by CheckMainActivity, and intentDefault, filled by
 * isMyLauncherDefault and started by QuitApp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(LauncherModeService))]
namespace EvriNia.Droid.DependencyServices
{
    /// <summary>
    /// Every member reaches the system through Forms.Context, so it must be set; the members that
    /// cast it to Activity or MainActivity also need it to be that type, or the cast throws.
    /// </summary>
    class LauncherModeService : ILauncherModeService
    {
        /// <summary>
        /// Set true only by ActiveLauncherMode, and set false by each exit path and by
        /// CheckMainActivity when a placeholder resolves as home; CheckMainActivity does nothing
        /// while it is false.
        /// </summary>
        public bool isLauncherModeOn;
        /// <summary>
        /// Home-category intent stored by isMyLauncherDefault whenever another package resolves as
        /// home; QuitApp starts it, and it stays null until such a call has happened.
        /// </summary>
        Intent intentDefault;

        /// <summary>
        /// Leaves launcher mode and the app in one pass: the same teardown as Disable, then the
        /// current activity is finished, a home intent is started in a new task and the process is
        /// killed. Any exception, including a failed Activity cast, is reported through
        /// VisualStudioAppCenterService and not rethrown, so in that case the process keeps
        /// running.
        /// </summary>
        public void DisableLauncehrQuitApp()
        {
            try
            {
                //setta il prof a false quando si esce dalla modalità launcher
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutBoolean("pref_kiosk_mode", false);
                editor.Apply();
                Forms.Context.StopService(new Intent(Forms.Context, typeof(KioskService)));
                string packageName = Forms.Context.PackageName;
                // ClearPackagePreferredActivities drops any default-app choice the user made for
                // this package, such as having picked it as home.
                Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
                Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
                isLauncherModeOn = false;
                // The result of isMyLauncherDefault is discarded; the call is made for its side
                // effect of storing the home intent in intentDefault when another package now
                // resolves as home.
                ResetLauncher(); isMyLauncherDefault();
                // The same two clearing calls run again once ResetLauncher has changed the
                // component states.
                Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
                Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);

                // The branch follows the SDK level: level 21 and above finishes only the current
                // activity, lower levels finish every activity of the task affinity.
                if ((int)Build.VERSION.SdkInt >= 21)
                {
                    Android.App.Activity activity = (Android.App.Activity)Forms.Context;
                    activity.Finish();
                }
                else
                {
                    Android.App.Activity activity = (Android.App.Activity)Forms.Context;
                    activity.FinishAffinity();
                }
                // With the app's activity finished, this opens whatever home activity now
                // resolves.
                var intent = new Intent(Intent.ActionMain);
                intent.AddCategory(Intent.CategoryHome);
                intent.SetFlags(ActivityFlags.NewTask);
                Forms.Context.StartActivity(intent);
                // Killing this process ends the app at once, so the home intent above is the last
                // thing it starts.
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());

            }
            catch (Exception e)
            {
                VisualStudioAppCenterService vsAppCenter = new VisualStudioAppCenterService();
                vsAppCenter.SendError("Launcher", e, new Dictionary<string, string>() { { "DisableLauncehrQuitApp", e.Message }, { "StackTrace", e.StackTrace } },
                                                ActivityType.ERROR);
            }
        }
        /// <summary>
        /// Resetta la modalità lanucher disabilitando le FakeLauncherActivity
        /// </summary>
        public void ResetLauncher()
        {
            // ripristino il launcher di default
            if (!isMyLauncherDefault())
            {
                // Runs only while another package resolves as home, so the placeholders stay as
                // they are while this app is still the default launcher. For example, after the
                // user picks a different home app, both FakeLauncherActivity1 and
                // FakeLauncherActivity2 end up disabled; FakeLauncherActivity3 and 4 are not
                // touched here.
                PackageManager pm = Forms.Context.PackageManager;
                ComponentName firstLauncher = new ComponentName("it.velbenix.ralsarex", "it.velbenix.ralsarex.FakeLauncherActivity1");
                ComponentName secondLauncher = new ComponentName("it.velbenix.ralsarex", "it.velbenix.ralsarex.FakeLauncherActivity2");
                // DontKillApp changes the component state without the package manager stopping
                // this app's process.
                pm.SetComponentEnabledSetting(firstLauncher, ComponentEnabledState.Disabled, ComponentEnableOption.DontKillApp);
                pm.SetComponentEnabledSetting(secondLauncher, ComponentEnabledState.Disabled, ComponentEnableOption.DontKillApp);
            }
        }

        /// <summary>
        /// Same teardown as the other exit paths, but the app stays alive: MainActivity is started
        /// in a new task, so the user lands back in the app outside launcher mode. Nothing is
        /// caught here, so failures reach the caller.
        /// </summary>
        public void Disable()
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutBoolean("pref_kiosk_mode", false);
            editor.Apply();
            Forms.Context.StopService(new Intent(Forms.Context, typeof(KioskService)));
            string packageName = Forms.Context.PackageName;
            Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
            Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
            isLauncherModeOn = false;
            ResetLauncher(); isMyLauncherDefault();
            Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
            Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
            var activity2Intent = new Intent(Forms.Context, typeof(MainActivity));
            activity2Intent.AddFlags(ActivityFlags.NewTask);
            Forms.Context.StartActivity(activity2Intent);
        }
        /// <summary>
        /// Serve ad uscire dalla modalità launcher
        /// </summary>
        public void ExitFromLauncherMode()
        {
            // Clears preferred activities before and after the teardown, writes the preference
            // under the KioskService.PREF_KIOSK_MODE key rather than a literal, then finishes the
            // task and restarts MainActivity.
            string packageName = Forms.Context.PackageName;
            Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
            Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutBoolean(KioskService.PREF_KIOSK_MODE, false);
            editor.Apply();
            Forms.Context.StopService(new Intent(Forms.Context, typeof(KioskService)));
            isLauncherModeOn = false;
            ResetLauncher(); isMyLauncherDefault();
            Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
            Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
            ((Android.App.Activity)Forms.Context).FinishAffinity();
            ((Android.App.Activity)Forms.Context).Finish();
            var activity2Intent = new Intent(Forms.Context, typeof(MainActivity));
            // ClearTask together with NewTask empties any existing task before MainActivity starts
            // as its root, so no earlier screen remains beneath it.
            activity2Intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            Forms.Context.StartActivity(activity2Intent);
        }
        /// <summary>
        /// Verifica sempre che la MainActivity sia abilitata e rende visibile la homepage dell'app
        /// </summary>
        public void CheckMainActivity()
        {
            // Only acts after ActiveLauncherMode has set the flag: it resolves the home intent and
            // starts it when the result is not one of the first placeholder pair, otherwise it
            // marks launcher mode off.
            if (isLauncherModeOn == true)
            {
                PackageManager pm = Forms.Context.PackageManager;
                var main = new Intent(Intent.ActionMain);
                main.AddCategory(Intent.CategoryHome);
                main.AddCategory(Intent.CategoryDefault);
                var homeIntentFlags = ActivityFlags.NewTask | ActivityFlags.SingleTop;
                main.SetFlags(homeIntentFlags);
                // When several home apps exist and none is chosen, ResolveActivity returns the
                // system chooser, whose name also counts as not being a placeholder.
                ResolveInfo homeResolveInfo = pm.ResolveActivity(main, PackageInfoFlags.Activities);
                ActivityInfo targetActivityInfo = homeResolveInfo.ActivityInfo;
                // Only FakeLauncherActivity1 and 2 are compared, so a home resolved to
                // FakeLauncherActivity3 or 4 takes the first branch and is started.
                if (targetActivityInfo.Name != "it.velbenix.ralsarex.FakeLauncherActivity1" && targetActivityInfo.Name != "it.velbenix.ralsarex.FakeLauncherActivity2")
                {
                    Forms.Context.StartActivity(main);
                }
                else { isLauncherModeOn = false; }
            }
        }
        /// <summary>
        /// Compares the package of the resolved home activity with this app's package; unlike
        /// isMyLauncherDefault below, it leaves intentDefault unchanged. With several home apps and
        /// no default chosen, the resolved package is the system chooser's, so the result is false.
        /// </summary>
        public bool IsMyLauncherDefault()
        {
            PackageManager pm = Forms.Context.PackageManager;
            var main = new Intent(Intent.ActionMain);
            main.AddCategory(Intent.CategoryHome);
            var homeResolveInfo = pm.ResolveActivity(main, PackageInfoFlags.MatchDefaultOnly);
            string defaultLauncherPackageName = homeResolveInfo.ActivityInfo.PackageName;
            return defaultLauncherPackageName.Equals(Forms.Context.PackageName);
        }

        /// <summary>
        /// True when this app resolves as home or KioskService reports kiosk mode active;
        /// ActiveLauncherMode uses the same test to choose between entering and leaving.
        /// </summary>
        public bool ShowDeactiveButton()
        {
            return IsMyLauncherDefault() || KioskService.IsKioskModeActive(Forms.Context);
        }

        /// <summary>
        /// Works as a toggle: while ShowDeactiveButton is false it enters launcher mode, otherwise
        /// it calls ExitFromLauncherMode. Exceptions are reported, not rethrown.
        /// </summary>
        public void ActiveLauncherMode()
        {
            try
            {
                if (!ShowDeactiveButton())
                {
                    // The flag is set before any system call, so it stays true even when a later
                    // step throws into the catch below.
                    isLauncherModeOn = true;
                    PackageManager pm = Forms.Context.PackageManager;
                    var main = new Intent(Intent.ActionMain);
                    main.AddCategory(Intent.CategoryHome);
                    var homeResolveInfo = pm.ResolveActivity(main, PackageInfoFlags.MatchDefaultOnly);
                    string defaultLauncherPackageName = homeResolveInfo.ActivityInfo.PackageName;

                    // Moves the preferred-package entry from the current home package to this
                    // package.
                    Forms.Context.PackageManager.RemovePackageFromPreferred(defaultLauncherPackageName);
                    Forms.Context.PackageManager.AddPackageToPreferred(Forms.Context.PackageName);

                    ComponentName firstLauncher = new ComponentName("it.velbenix.ralsarex", "it.velbenix.ralsarex.FakeLauncherActivity1");
                    ComponentName secondLauncher = new ComponentName("it.velbenix.ralsarex", "it.velbenix.ralsarex.FakeLauncherActivity2");

                    // componentEnabled holds the new state for firstLauncher and componentDisabled
                    // the new state for secondLauncher; both initial values are overwritten by one
                    // of the branches below.
                    ComponentEnabledState componentEnabled = ComponentEnabledState.Disabled;
                    ComponentEnabledState componentDisabled = ComponentEnabledState.Enabled;
                    ComponentName targetActivity;

                    // Flips which placeholder is enabled. If FakeLauncherActivity1 reads Disabled,
                    // it becomes Enabled, FakeLauncherActivity2 becomes Disabled and the first is
                    // the target; any other reading, including Default, disables the first,
                    // enables the second and targets it. Repeated calls therefore alternate
                    // between the two.
                    if (pm.GetComponentEnabledSetting(firstLauncher) == ComponentEnabledState.Disabled)
                    {
                        componentEnabled = ComponentEnabledState.Enabled;
                        componentDisabled = ComponentEnabledState.Disabled;
                        targetActivity = firstLauncher;
                    }
                    else
                    {
                        componentEnabled = ComponentEnabledState.Disabled;
                        componentDisabled = ComponentEnabledState.Enabled;
                        targetActivity = secondLauncher;
                    }

                    pm.SetComponentEnabledSetting(firstLauncher, componentEnabled, ComponentEnableOption.DontKillApp);
                    pm.SetComponentEnabledSetting(secondLauncher, componentDisabled, ComponentEnableOption.DontKillApp);

                    // The selector opens only when this package does not already resolve as home;
                    // the check also stores the current home intent in intentDefault.
                    if (!isMyLauncherDefault())
                    {

                        var selector = new Intent(Intent.ActionMain);
                        selector.AddCategory(Intent.CategoryHome);
                        selector.AddCategory(Intent.CategoryDefault);
                        selector.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

                        IList<ResolveInfo> apps = pm.QueryIntentActivities(selector, PackageInfoFlags.Activities);

                        List<LabeledIntent> intentList = new List<LabeledIntent>();
                        intentList.Add(new LabeledIntent(selector, targetActivity.PackageName, "Kid Launcher", Resource.Drawable.tim_logo_bianco));
                        var chooserIntents = intentList.ToArray();
                        // A single LabeledIntent built from targetActivity's package, a fixed
                        // label and a drawable icon is attached as the initial-intents extra of
                        // the selector itself.
                        selector.PutExtra(Intent.ExtraInitialIntents, chooserIntents);

                        var chooser = selector;
                        var ctx = Forms.Context as MainActivity;
                        // Started for result with request code 1, so MainActivity receives the
                        // outcome under that code; if Forms.Context is not a MainActivity, ctx is
                        // null and the resulting exception goes to the catch below.
                        ctx.StartActivityForResult(chooser, 1);


                    }

                    //setta lo stato precedente dei componenti FakeLauncherActivity
                    pm.SetComponentEnabledSetting(firstLauncher, componentEnabled, ComponentEnableOption.DontKillApp);
                    // These are the same states written by the toggle above, applied again after
                    // the selector has been launched.
                    pm.SetComponentEnabledSetting(secondLauncher, componentDisabled, ComponentEnableOption.DontKillApp);
                }
                else
                {
                    // Reached when the app already resolves as home or kiosk mode is active, so a
                    // second call of ActiveLauncherMode leaves launcher mode.
                    ExitFromLauncherMode();
                }
            }
            catch (Exception e)
            {
                VisualStudioAppCenterService vsAppCenter = new VisualStudioAppCenterService();
                vsAppCenter.SendError("Launcher", e, new Dictionary<string, string>() { { "ActiveLauncherMode", e.Message }, { "StackTrace", e.StackTrace } },
                                                ActivityType.ERROR);
            }
        }


        /// <summary>
        /// Returns false for matching devices after switching them to the second placeholder pair
        /// through AbilityLauncherActivity, true for all others, and false with an error report if
        /// anything throws.
        /// </summary>
        public bool IsDeviceQualified()
        {
            try
            {
                var manufacturer = Android.OS.Build.Brand;
                // Brand is compared against three exact spellings and returns false before the
                // Manufacturer check runs; a mixed-case spelling not among the three falls through
                // to the lower-cased Manufacturer check.
                if (manufacturer == "Huawei" || manufacturer == "HUAWEI" || manufacturer == "huawei")
                {
                    AbilityLauncherActivity();
                    return false;
                }

                //in base il device
                if (Android.OS.Build.Manufacturer.ToLower() == "huawei")
                {
                    // Device is matched against three exact names or with Contains on the
                    // semicolon-joined string, so any Device that equals a listed entry, or is a
                    // substring of the string, counts.
                    if (Android.OS.Build.Device == "HWFRD" || Android.OS.Build.Device == "HWPRA-H" || Android.OS.Build.Device == "HWDUK" ||
                        "HWPLK;HWAUM;HWDUA;HWLND;HWBND;HWATH".Contains(Android.OS.Build.Device))
                    {
                        AbilityLauncherActivity();
                        return false;
                    }

                }

                return true;

            }
            catch (Exception e)
            {
                VisualStudioAppCenterService vsAppCenter = new VisualStudioAppCenterService();
                vsAppCenter.SendError("Launcher", e, new Dictionary<string, string>() { { "IsDeviceQualified", e.Message }, { "StackTrace", e.StackTrace } },
                                                ActivityType.ERROR);

                // A failure is treated as not qualified.
                return false;
            }
        }

        /// <summary>
        ///  in base al device disabilita solo le Activity dell'app
        /// </summary>
        public void AbilityLauncherActivity()
        {
            try
            {
                // Same preferred-package swap and toggle as ActiveLauncherMode, but on
                // FakeLauncherActivity3 and FakeLauncherActivity4, with no selector and no change
                // to isLauncherModeOn; errors are reported, not rethrown.
                PackageManager pm = Forms.Context.PackageManager;
                var main = new Intent(Intent.ActionMain);
                main.AddCategory(Intent.CategoryHome);
                var homeResolveInfo = pm.ResolveActivity(main, PackageInfoFlags.MatchDefaultOnly);
                string defaultLauncherPackageName = homeResolveInfo.ActivityInfo.PackageName;

                Forms.Context.PackageManager.RemovePackageFromPreferred(defaultLauncherPackageName);
                Forms.Context.PackageManager.AddPackageToPreferred(Forms.Context.PackageName);

                ComponentName firstLauncher = new ComponentName("it.velbenix.ralsarex", "it.velbenix.ralsarex.FakeLauncherActivity3");
                ComponentName secondLauncher = new ComponentName("it.velbenix.ralsarex", "it.velbenix.ralsarex.FakeLauncherActivity4");

                ComponentEnabledState componentEnabled = ComponentEnabledState.Disabled;
                ComponentEnabledState componentDisabled = ComponentEnabledState.Enabled;
                ComponentName targetActivity;

                // If the third reads Disabled, it is enabled and the fourth disabled; any other
                // reading disables the third and enables the fourth.
                if (pm.GetComponentEnabledSetting(firstLauncher) == ComponentEnabledState.Disabled)
                {
                    componentEnabled = ComponentEnabledState.Enabled;
                    componentDisabled = ComponentEnabledState.Disabled;
                    targetActivity = firstLauncher;
                }
                else
                {
                    componentEnabled = ComponentEnabledState.Disabled;
                    componentDisabled = ComponentEnabledState.Enabled;
                    targetActivity = secondLauncher;
                }
                pm.SetComponentEnabledSetting(firstLauncher, componentEnabled, ComponentEnableOption.DontKillApp);
                pm.SetComponentEnabledSetting(secondLauncher, componentDisabled, ComponentEnableOption.DontKillApp);
            }
            catch (Exception e)
            {
                VisualStudioAppCenterService vsAppCenter = new VisualStudioAppCenterService();
                vsAppCenter.SendError("Launcher", e, new Dictionary<string, string>() { { "AbilityLauncherActivity", e.Message }, { "StackTrace", e.StackTrace } },
                                                ActivityType.ERROR);
            }
        }
        

        public void QuitApp()
        {
            // Ends launcher mode and terminates: after the teardown it starts intentDefault,
            // finishes the task and exits the runtime. Unlike DisableLauncehrQuitApp it has no
            // catch, so a failure reaches the caller.
            string packageName = Forms.Context.PackageName;
            Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
            Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
            //setta il prof a false quando si esce dalla modalità launcher
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Forms.Context);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutBoolean("pref_kiosk_mode", false);
            editor.Apply();
            Forms.Context.StopService(new Intent(Forms.Context, typeof(KioskService)));
            isLauncherModeOn = false;
            // isMyLauncherDefault refreshes intentDefault just before it is started, but only when
            // another package now resolves as home; otherwise the value from an earlier call is
            // used.
            ResetLauncher(); isMyLauncherDefault();
            Forms.Context.StartActivity(intentDefault);
            Forms.Context.PackageManager.ClearPackagePreferredActivities(packageName);
            Forms.Context.PackageManager.RemovePackageFromPreferred(packageName);
            ((Android.App.Activity)Forms.Context).FinishAffinity();
            ((Android.App.Activity)Forms.Context).Finish();
            // Exit stops the process with status 0, so nothing after it runs.
            Java.Lang.JavaSystem.Exit(0);
        }

        public void GotoSettings()
        {
            // Opens the system app-details screen of the package that currently resolves as home:
            // another launcher's page when this app is not the default, or this app's own page
            // when it is.
            PackageManager pm = Forms.Context.PackageManager;
            var main = new Intent(Intent.ActionMain);
            main.AddCategory(Intent.CategoryHome);
            var homeResolveInfo = pm.ResolveActivity(main, PackageInfoFlags.MatchDefaultOnly);
            string defaultLauncherPackageName = homeResolveInfo.ActivityInfo.PackageName;

            Intent _intent = new Intent();
            _intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
            // The package-scheme URI is what the app-details settings action reads to choose which
            // app to show.
            Android.Net.Uri uri = Android.Net.Uri.FromParts("package", defaultLauncherPackageName, null);
            _intent.SetData(uri);
            Forms.Context.StartActivity(_intent);
        }

        protected void ActiveKrioskMode()
        {
            // Stops any running KioskService first, then starts it with App.MyTaskId passed as the
            // taskId extra.
            Forms.Context.StopService(new Intent(Forms.Context, typeof(KioskService)));
            var serviceIntent = new Intent(Forms.Context, typeof(KioskService));
            serviceIntent.PutExtra("taskId", App.MyTaskId);
            Forms.Context.StartService(serviceIntent);
        }

        public void ChangeStateComponentDefault(ComponentName compName, ComponentEnabledState compState)
        {
            // DontKillApp keeps this process running while the component state changes.
            Forms.Context.PackageManager.SetComponentEnabledSetting(compName, compState, ComponentEnableOption.DontKillApp);
        }

        /// <summary>
        /// Same check as IsMyLauncherDefault, plus it stores the home intent in intentDefault
        /// whenever another package resolves as home; several callers invoke it only for that side
        /// effect.
        /// </summary>
        bool isMyLauncherDefault()
        {
            PackageManager pm = Forms.Context.PackageManager;
            var main = new Intent(Intent.ActionMain);
            main.AddCategory(Intent.CategoryHome);
            var homeResolveInfo = pm.ResolveActivity(main, PackageInfoFlags.MatchDefaultOnly);
            string defaultLauncherPackageName = homeResolveInfo.ActivityInfo.PackageName;
            if (!defaultLauncherPackageName.Equals(Forms.Context.PackageName))
            {
                // The intent is stored only in the non-default case, so a value stored earlier
                // survives calls made while this app is home.
                intentDefault = main;
            }
            return defaultLauncherPackageName.Equals(Forms.Context.PackageName);
        }

    }
}
