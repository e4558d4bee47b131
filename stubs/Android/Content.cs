// Stand-in for the Android platform (Mono.Android): Android.Content (Context, Intent, shared preferences),
// Android.Content.PM (the package manager), Android.Content.Res (resources, configuration, assets) and
// Android.Preferences. The installed package's context is PackageContext: its assets are the files the
// package ships (Assets/ beside the app), its shared preferences are kept as files under its data folder,
// and the package manager keeps what the app and the user set (component states, the preferred home) and
// reads it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    /// <summary>
    /// Contexts, intents, shared preferences and a package manager for the app's single package.
    /// PackageContext hands each call to the ActivityThread it was made with, and ContextWrapper
    /// hands each call to its base context. Preferences and package settings are JSON files that
    /// are read once when their object is made and rewritten whole on each change. The package
    /// manager builds its list of homes from the app's activity attributes plus one fixed system
    /// launcher.
    /// </summary>
    public enum FileCreationMode
    {
        Private = 0,
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        ClearTask = 0x8000,
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";

        public abstract string PackageName { get; }
        public abstract PackageManager PackageManager { get; }
        public abstract AssetManager Assets { get; }
        public abstract Resources Resources { get; }
        public abstract Context ApplicationContext { get; }
        public abstract Java.IO.File FilesDir { get; }
        public abstract Java.Lang.Object GetSystemService(string name);
        public abstract ComponentName StartService(Intent service);
        public abstract bool StopService(Intent name);
        public abstract void StartActivity(Intent intent);
        public abstract ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode);
        public abstract Context CreateConfigurationContext(Configuration overrideConfiguration);
    }

    public class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper() { }

        public ContextWrapper(Context @base) { baseContext = @base; }

        public Context BaseContext => baseContext;

        protected internal virtual void AttachBaseContext(Context @base) { baseContext = @base; }

        public override string PackageName => baseContext.PackageName;
        public override PackageManager PackageManager => baseContext.PackageManager;
        public override AssetManager Assets => baseContext.Assets;
        public override Resources Resources => baseContext.Resources;
        public override Context ApplicationContext => baseContext.ApplicationContext;
        public override Java.IO.File FilesDir => baseContext.FilesDir;
        public override Java.Lang.Object GetSystemService(string name) => baseContext.GetSystemService(name);
        public override ComponentName StartService(Intent service) => baseContext.StartService(service);
        public override bool StopService(Intent name) => baseContext.StopService(name);
        public override void StartActivity(Intent intent) => baseContext.StartActivity(intent);
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => baseContext.GetSharedPreferences(name, mode);
        public override Context CreateConfigurationContext(Configuration overrideConfiguration) => baseContext.CreateConfigurationContext(overrideConfiguration);
    }

    /// <summary>
    /// The context of the installed package (what the framework's ContextImpl is).
    /// </summary>
    sealed class PackageContext : Context
    {
        readonly ActivityThread thread;
        readonly Resources resources;

        public PackageContext(ActivityThread thread, Resources resources)
        {
            this.thread = thread;
            this.resources = resources;
        }

        public override string PackageName => thread.PackageName;
        public override PackageManager PackageManager => thread.PackageManager;
        public override AssetManager Assets => thread.Assets;
        public override Resources Resources => resources;
        public override Context ApplicationContext => thread.Application;
        public override Java.IO.File FilesDir => new Java.IO.File(thread.FilesDir);
        public override Java.Lang.Object GetSystemService(string name) => thread.GetSystemService(name);
        public override ComponentName StartService(Intent service) => thread.StartService(service);
        public override bool StopService(Intent name) => thread.StopService(name);
        public override void StartActivity(Intent intent) => thread.StartActivity(intent);
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => thread.GetSharedPreferences(name);

        public override Context CreateConfigurationContext(Configuration overrideConfiguration)
        {
            var configuration = new Configuration(resources.Configuration);
            // Only the font scale is taken from the override here. Android's
            // createConfigurationContext applies every field the override sets, such as
            // orientation or screen size, so in this stub those fields keep the package's own
            // values.
            if (overrideConfiguration.FontScale != 0)
                configuration.FontScale = overrideConfiguration.FontScale;
            return new PackageContext(thread, new Resources(resources.DisplayMetrics, configuration));
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }
        public string ClassName { get; }

        public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";

        readonly List<string> categories = new List<string>();

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri) : this(action) { Data = uri; }

        /// <summary>
        /// An intent for a component of this package; the type is its class.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
            Component = new ComponentName(packageContext.PackageName, ActivityThread.JavaName(type));
        }

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public ComponentName Component { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public ICollection<string> Categories => categories;
        public Bundle Extras { get; private set; }

        internal Type ComponentType { get; }

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        /// <summary>
        /// The int is stored as its text, so GetStringExtra returns that text ("5" for 5). On
        /// Android the extra stays an int, and getStringExtra for it returns null.
        /// </summary>
        public Intent PutExtra(string name, int value) => Put(name, value.ToString());
        public Intent PutExtra(string name, IParcelable[] value) => Put(name, new ParcelableArray(value));

        public string GetStringExtra(string name) => Extras?.Get(name)?.ToString();

        Intent Put(string name, Java.Lang.Object value)
        {
            (Extras ??= new Bundle()).Put(name, value);
            return this;
        }

        public override string ToString()
            => "Intent { " + string.Join(" ", new[] { Action == null ? null : "act=" + Action, categories.Count == 0 ? null : "cat=[" + string.Join(",", categories) + "]",
                Data == null ? null : "dat=" + Data, Component == null ? null : "cmp=" + Component.PackageName + "/" + Component.ClassName }.Where(s => s != null)) + " }";

        internal sealed class ParcelableArray : Java.Lang.Object
        {
            public ParcelableArray(IParcelable[] items) { Items = items; }

            public IParcelable[] Items { get; }

            public override string ToString() => "[" + string.Join(", ", Items.Select(i => i.ToString())) + "]";
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface : IJavaObject
    {
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }

    public interface ISharedPreferences : IJavaObject
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }

    /// <summary>
    /// A preferences file of the package (shared_prefs/NAME.json under its data folder).
    /// </summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, JsonElement> values;

        public SharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
        }

        public bool GetBoolean(string key, bool defValue) { lock (values) return values.TryGetValue(key, out var v) ? v.GetBoolean() : defValue; }

        public string GetString(string key, string defValue) { lock (values) return values.TryGetValue(key, out var v) ? v.GetString() : defValue; }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, JsonElement> changes = new Dictionary<string, JsonElement>();

            public Editor(SharedPreferences preferences) { this.preferences = preferences; }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            /// <summary>
            /// Writes the whole file at once, on the calling thread. Android's apply commits to
            /// memory and writes to disk in the background.
            /// </summary>
            public void Apply()
            {
                lock (preferences.values)
                {
                    foreach (var change in changes)
                        preferences.values[change.Key] = change.Value;
                    changes.Clear();
                    Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                    File.WriteAllText(preferences.file, JsonSerializer.Serialize(preferences.values));
                }
            }

            ISharedPreferencesEditor Put<T>(string key, T value)
            {
                changes[key] = JsonSerializer.SerializeToElement(value);
                return this;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ComponentEnabledState
    {
        Default = 0,
        Enabled = 1,
        Disabled = 2,
    }

    [Flags]
    public enum ComponentEnableOption
    {
        DontKillApp = 1,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MatchDefaultOnly = 0x10000,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        Sensor = 4,
        SensorLandscape = 6,
        SensorPortrait = 7,
        FullSensor = 10,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string ClassName { get; set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string Name { get; set; }
        public ApplicationInfo ApplicationInfo { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
        public string NonLocalizedLabel { get; set; }
    }

    public class LabeledIntent : Intent
    {
        /// <summary>
        /// origIntent is ignored, so the labeled intent has no action, data, component, categories
        /// or extras. Android's LabeledIntent copies all of these from the intent it is given.
        /// </summary>
        public LabeledIntent(Intent origIntent, string sourcePackage, string nonLocalizedLabel, int icon)
        {
            SourcePackage = sourcePackage;
            NonLocalizedLabel = nonLocalizedLabel;
            IconResource = icon;
        }

        public string SourcePackage { get; }
        public string NonLocalizedLabel { get; }
        public int IconResource { get; }

        public override string ToString() => NonLocalizedLabel;
    }

    /// <summary>
    /// The device's packages: this app and the system's home launcher. The home intent goes to the
    /// home activity chosen with "Always" while it stays enabled, else to the only one enabled, else
    /// to the system's chooser (package "android"). Component states and the preferred home are
    /// kept with the install (a file in its data folder).
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        public const string SystemLauncher = "com.android.launcher3";
        public const string Chooser = "android";

        readonly PackageInfo package;
        readonly Func<IEnumerable<Type>> activities;
        readonly string file;
        readonly Settings settings;

        internal PackageManager(PackageInfo package, Func<IEnumerable<Type>> activities, string file)
        {
            this.package = package;
            this.activities = activities;
            this.file = file;
            settings = File.Exists(file) ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(file)) : new Settings();
        }

        /// <summary>
        /// Only this app's package is known. Asking for the system launcher, or for the "android"
        /// package that resolution can return, throws NameNotFoundException here, whereas a device
        /// with those packages installed answers.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
            => packageName == package.PackageName ? package : throw new NameNotFoundException(packageName);

        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
        {
            // An intent without the home category resolves to null here, whatever its action or
            // component. Android resolves any intent against every installed package.
            if (!intent.Categories.Contains(Intent.CategoryHome))
                return null;
            var homes = QueryIntentActivities(intent, flags);
            return homes.FirstOrDefault(h => h.ActivityInfo.PackageName + "/" + h.ActivityInfo.Name == settings.PreferredHome)
                ?? (homes.Count == 1 ? homes[0] : Home(Chooser, Chooser, null));
        }

        /// <summary>The home activities: the system's launcher and this app's enabled ones.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            // Any intent without the home category likewise gets an empty list, where Android
            // would match it against all installed activities.
            if (!intent.Categories.Contains(Intent.CategoryHome))
                return new List<ResolveInfo>();
            var own = activities().Where(t => t.GetCustomAttributes<IntentFilterAttribute>(false).Any(f => f.Categories?.Contains(Intent.CategoryHome) == true))
                .Where(t => GetComponentEnabledSetting(new ComponentName(package.PackageName, ActivityThread.JavaName(t))) is var state
                    && (state == ComponentEnabledState.Enabled || (state == ComponentEnabledState.Default && t.GetCustomAttribute<ActivityAttribute>(false).Enabled)))
                .Select(t => Home(package.PackageName, ActivityThread.JavaName(t), t.GetCustomAttribute<ActivityAttribute>(false).Label));
            return new[] { Home(SystemLauncher, SystemLauncher + ".Launcher", "Launcher3") }.Concat(own).ToList();
        }

        /// <summary>No longer does anything on Android (since API 8).</summary>
        public void AddPackageToPreferred(string packageName) { }

        /// <summary>No longer does anything on Android (since API 8).</summary>
        public void RemovePackageFromPreferred(string packageName) { }

        public void ClearPackagePreferredActivities(string packageName)
        {
            if (settings.PreferredHome?.StartsWith(packageName + "/") == true)
                Save(() => settings.PreferredHome = null);
        }

        /// <summary>The home activity the user chose with "Always" in the chooser.</summary>
        public void SetPreferredHome(ActivityInfo home) => Save(() => settings.PreferredHome = home.PackageName + "/" + home.Name);

        public ComponentEnabledState GetComponentEnabledSetting(ComponentName componentName)
            => settings.Components.TryGetValue(componentName.ToString(), out var state) ? state : ComponentEnabledState.Default;

        /// <summary>
        /// The flags are ignored and the app is never stopped. On Android, leaving out DontKillApp
        /// kills the app's process when a component's state changes.
        /// </summary>
        public void SetComponentEnabledSetting(ComponentName componentName, ComponentEnabledState newState, ComponentEnableOption flags)
            => Save(() => settings.Components[componentName.ToString()] = newState);

        void Save(Action change)
        {
            change();
            File.WriteAllText(file, JsonSerializer.Serialize(settings));
        }

        static ResolveInfo Home(string packageName, string name, string label)
            => new ResolveInfo { NonLocalizedLabel = label, ActivityInfo = new ActivityInfo { PackageName = packageName, Name = name, ApplicationInfo = new ApplicationInfo { PackageName = packageName } } };

        sealed class Settings
        {
            public Dictionary<string, ComponentEnabledState> Components { get; set; } = new Dictionary<string, ComponentEnabledState>();
            public string PreferredHome { get; set; }
        }

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
    }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }

        public Configuration(Configuration o)
        {
            FontScale = o.FontScale;
            Orientation = o.Orientation;
            ScreenWidthDp = o.ScreenWidthDp;
            ScreenHeightDp = o.ScreenHeightDp;
            SmallestScreenWidthDp = o.SmallestScreenWidthDp;
        }

        public float FontScale { get; set; }
        public Orientation Orientation { get; set; }
        public int ScreenWidthDp { get; set; }
        public int ScreenHeightDp { get; set; }
        public int SmallestScreenWidthDp { get; set; }
    }

    public class Resources : Java.Lang.Object
    {
        public Resources(DisplayMetrics metrics, Configuration config)
        {
            DisplayMetrics = metrics;
            Configuration = config;
        }

        public DisplayMetrics DisplayMetrics { get; private set; }

        public Configuration Configuration { get; private set; }

        /// <summary>The name the package gives a resource; null for one it doesn't have (the system's).</summary>
        public string GetResourceEntryName(int resid)
            => Android.App.ActivityThread.Current.ResourceTable.TryGetValue(resid, out var entry) ? entry.Name : null;

        /// <summary>
        /// defPackage is ignored, and name is matched only as a bare entry name. A qualified name
        /// such as "pkg:type/entry" therefore gives 0 here, though Android accepts that form.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
            => Android.App.ActivityThread.Current.ResourceTable.FirstOrDefault(e => e.Value == (defType, name)).Key;

        public class NotFoundException : Android.Util.AndroidException
        {
            public NotFoundException(string name) : base(name) { }
        }

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            Configuration = config;
            DisplayMetrics = metrics ?? DisplayMetrics;
        }
    }

    /// <summary>
    /// The package's assets: the files it ships under Assets/.
    /// </summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        readonly string folder;

        internal AssetManager(string folder) { this.folder = folder; }

        public Stream Open(string fileName)
        {
            var path = Path.Combine(folder, fileName);
            if (!File.Exists(path))
                throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }
}

namespace Android.Preferences
{
    using Android.Content;

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
            => context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}
