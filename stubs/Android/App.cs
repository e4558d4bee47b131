// Stand-in for the Android platform (Mono.Android): Android.App (Application, Activity, Service, dialogs,
// notifications, the activity manager, Instrumentation, the manifest attributes) and ActivityThread, the
// framework's (hidden) main-thread class of an app process, through which the device program installs the
// package (its manifest, assets and data folder), starts its process and launches its activities, and
// which does what the system does with the activities the app starts (its own, the home app, the chooser).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class UsesSdkAttribute : Attribute
    {
        public int MinSdkVersion { get; set; }
        public int TargetSdkVersion { get; set; }
    }

    public enum UiOptions
    {
        None = 0,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool Enabled { get; set; } = true;
        public bool ResizeableActivity { get; set; }
        public UiOptions UiOptions { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        /// <summary>The running app's application context.</summary>
        public static Context Context { get; internal set; }

        public virtual void OnCreate() { }
    }

    public enum StartCommandResult
    {
        NotSticky = 2,
        Sticky = 1,
    }

    [Flags]
    public enum StartCommandFlags
    {
        None = 0,
    }

    public abstract class Service : ContextWrapper
    {
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
    }

    public class Activity : ContextWrapper
    {
        internal enum LifecycleState { Created, Started, Resumed, Paused, Stopped, Destroyed }

        ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;

        internal LifecycleState State { get; set; }
        internal ActivityThread Thread { get; set; }

        public Intent Intent { get; set; }
        public int TaskId { get; internal set; }
        public Application Application { get; internal set; }
        public Window Window { get; } = new Window();
        public bool IsFinishing { get; private set; }
        public View CurrentFocus => null;

        /// <summary>The class name without the package's prefix.</summary>
        public string LocalClassName
        {
            get
            {
                var name = ActivityThread.JavaName(GetType());
                return name.StartsWith(PackageName + ".") ? name.Substring(PackageName.Length + 1) : name;
            }
        }

        /// <summary>
        /// Landscape and portrait requests turn the screen when it stands the other way.
        /// </summary>
        public ScreenOrientation RequestedOrientation
        {
            get => requestedOrientation;
            set
            {
                requestedOrientation = value;
                Thread?.Orient(value);
            }
        }

        public virtual void Finish() { IsFinishing = true; }

        public void FinishAffinity() => Finish();

        public T FindViewById<T>(int id) where T : View => null;

        public void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);

        /// <summary>
        /// Back with nothing in the app to take it: the activity finishes.
        /// </summary>
        public virtual void OnBackPressed() => Finish();

        public virtual bool DispatchKeyEvent(KeyEvent e)
            => e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            e.StartTracking();
            return true;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back || !e.IsTracking || e.IsCanceled)
                return false;
            OnBackPressed();
            return true;
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnRestart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }
        protected internal virtual void OnNewIntent(Intent intent) { }
    }

    /// <summary>
    /// Calls an activity's lifecycle methods, as the system does and in the order it does.
    /// </summary>
    public class Instrumentation : Java.Lang.Object
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle) { activity.OnCreate(icicle); activity.State = Activity.LifecycleState.Created; }
        public void CallActivityOnStart(Activity activity) { activity.OnStart(); activity.State = Activity.LifecycleState.Started; }
        public void CallActivityOnRestart(Activity activity) { activity.OnRestart(); }
        public void CallActivityOnResume(Activity activity) { activity.OnResume(); activity.State = Activity.LifecycleState.Resumed; }
        public void CallActivityOnPause(Activity activity) { activity.OnPause(); activity.State = Activity.LifecycleState.Paused; }
        public void CallActivityOnStop(Activity activity) { activity.OnStop(); activity.State = Activity.LifecycleState.Stopped; }
        public void CallActivityOnDestroy(Activity activity) { activity.OnDestroy(); activity.State = Activity.LifecycleState.Destroyed; }
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public bool IsShowing { get; private set; }

        /// <summary>Raised when the dialog is cancelled (the back key while it shows).</summary>
        public event EventHandler CancelEvent;

        public void Cancel()
        {
            Dismiss();
            CancelEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            IsShowing = true;
            ActivityThread.Current.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            IsShowing = false;
            ActivityThread.Current.Dialogs.Remove(this);
        }
    }

    public class AlertDialog : Dialog
    {
        readonly Dictionary<DialogButtonType, Widget.Button> buttons = new Dictionary<DialogButtonType, Widget.Button>();

        EventHandler<DialogClickEventArgs> itemClicked;

        public string Title { get; private set; }
        public string Message { get; private set; }

        /// <summary>The items of a single-choice list, and the one checked (-1: none).</summary>
        public IList<string> Items { get; private set; } = new string[0];
        public int CheckedItem { get; private set; } = -1;

        public Widget.Button GetButton(int whichButton) => buttons.TryGetValue((DialogButtonType)whichButton, out var button) ? button : null;

        /// <summary>A touch on an item of the list checks it.</summary>
        public void ClickItem(int which)
        {
            CheckedItem = which;
            itemClicked?.Invoke(this, new DialogClickEventArgs(which));
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Items = items;
                dialog.CheckedItem = checkedItem;
                dialog.itemClicked = handler;
                return this;
            }

            public AlertDialog Create() => dialog;

            /// <summary>A button's click runs its handler, then dismisses the dialog.</summary>
            Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                var button = new Widget.Button(null) { Text = text };
                button.Click += (sender, e) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs((int)which));
                    dialog.Dismiss();
                };
                dialog.buttons[which] = button;
                return this;
            }
        }
    }

    public enum NotificationImportance
    {
        Default = 3,
        High = 4,
    }

    public enum NotificationVisibility
    {
        Public = 1,
    }

    public enum NotificationPriority
    {
        Default = 0,
        High = 1,
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public string Description { get; set; }
        public NotificationImportance Importance { get; set; }
        public NotificationVisibility LockscreenVisibility { get; set; }
    }

    /// <summary>
    /// The status bar: a notification posted to it goes to the device's log.
    /// </summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }

        public void CreateNotificationChannel(NotificationChannel channel) { }

        public void Notify(int id, Notification notification)
        {
            Log.Info("NotificationManager", "notify " + id + ": " + notification.Title + " - " + notification.Text);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent intent) { Intent = intent; }

        internal Intent Intent { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent);
    }

    public enum Importance
    {
        Foreground = 100,
        Visible = 200,
        Cached = 400,
    }

    public class ActivityManager : Java.Lang.Object
    {
        readonly ActivityThread thread;

        internal ActivityManager(ActivityThread thread) { this.thread = thread; }

        /// <summary>This app's process: in the foreground while one of its activities is resumed.</summary>
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo
            {
                PkgList = new[] { thread.PackageName },
                Importance = thread.Activities.Any(a => a.State == Activity.LifecycleState.Resumed) ? Importance.Foreground : Importance.Cached,
            }
        };

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public string[] PkgList { get; set; }
            public Importance Importance { get; set; }
        }
    }

    /// <summary>
    /// The app's process as the device runs it: made on the thread that becomes its main thread
    /// (whose looper it prepares), from the installed package (the folder holding its manifest,
    /// assemblies and Assets/) and its data folder (files/, cache/, shared_prefs/). As Mono.Android
    /// does, it points HOME (the Personal folder) at files/ and TMPDIR at cache/.
    /// </summary>
    public sealed class ActivityThread
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        readonly string packageFolder;
        readonly Resources resources;
        readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        readonly NotificationManager notificationManager = new NotificationManager();
        readonly InputMethodManager inputMethodManager = new InputMethodManager();
        readonly string launcherActivity;
        int nextTaskId = 1;

        public ActivityThread(string packageFolder, string dataFolder, DisplayMetrics display)
        {
            this.packageFolder = packageFolder;
            var manifest = XDocument.Load(Path.Combine(packageFolder, "AndroidManifest.xml")).Root;
            var package = new PackageInfo
            {
                PackageName = (string)manifest.Attribute("package"),
                VersionName = (string)manifest.Attribute(android + "versionName"),
                VersionCode = (int?)manifest.Attribute(android + "versionCode") ?? 0,
            };
            launcherActivity = manifest.Descendants("activity")
                .Where(a => a.Descendants("category").Any(c => (string)c.Attribute(android + "name") == Intent.CategoryLauncher))
                .Select(a => (string)a.Attribute(android + "name")).FirstOrDefault();
            PackageName = package.PackageName;
            PackageManager = new PackageManager(package, () => PackageTypes().Where(t => t.IsDefined(typeof(ActivityAttribute), false)), Path.Combine(dataFolder, "package-restrictions.json"));
            Assets = new AssetManager(Path.Combine(packageFolder, "Assets"));
            DataFolder = dataFolder;
            FilesDir = Path.Combine(dataFolder, "files");
            Directory.CreateDirectory(FilesDir);
            Directory.CreateDirectory(Path.Combine(dataFolder, "cache"));
            Environment.SetEnvironmentVariable("HOME", FilesDir);
            Environment.SetEnvironmentVariable("TMPDIR", Path.Combine(dataFolder, "cache"));
            // The Personal folder is files/ (HOME), as on Mono.Android; .NET reads it from the XDG
            // user dirs under HOME.
            Directory.CreateDirectory(Path.Combine(FilesDir, ".config"));
            File.WriteAllText(Path.Combine(FilesDir, ".config", "user-dirs.dirs"), "XDG_DOCUMENTS_DIR=\"" + FilesDir + "\"\n");
            resources = new Resources(display, new Configuration { FontScale = 1 });
            Orient(ScreenOrientation.Unspecified);

            Current = this;
            Microsoft.AppCenter.AppCenter.NewProcess();
            Looper.PrepareMainLooper();
            Application = new Application();
            Application.AttachBaseContext(new PackageContext(this, resources));
            Application.Context = Application;
            Application.OnCreate();
        }

        public static ActivityThread Current { get; private set; }

        public string PackageName { get; }
        public PackageManager PackageManager { get; }
        public AssetManager Assets { get; }
        public string DataFolder { get; }
        public string FilesDir { get; }
        public Application Application { get; }
        public Instrumentation Instrumentation { get; } = new Instrumentation();

        /// <summary>The activities of the app, oldest first, until destroyed.</summary>
        public IList<Activity> Activities { get; } = new List<Activity>();

        /// <summary>The dialogs showing, oldest first.</summary>
        public IList<Dialog> Dialogs { get; } = new List<Dialog>();

        /// <summary>Intents the app has sent to activities (other apps' or its own), in order.</summary>
        public IList<Intent> StartedActivities { get; } = new List<Intent>();

        /// <summary>The app's activity in front, or null while the home screen (another app) is.</summary>
        public Activity Front { get; private set; }

        /// <summary>False once the process has been killed (its main looper has quit).</summary>
        public bool IsAlive => !Looper.MainLooper.Queue.IsQuitting;

        /// <summary>The intent the home screen's launcher sends to start the app.</summary>
        public Intent LauncherIntent()
        {
            var type = FindType(launcherActivity) ?? throw new InvalidOperationException("The package declares no launcher activity");
            var intent = new Intent(Application, type).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            intent.SetFlags(ActivityFlags.NewTask);
            return intent;
        }

        /// <summary>
        /// Creates the activity the intent names and attaches it to the app (not yet created).
        /// </summary>
        public Activity NewActivity(Intent intent)
        {
            var type = intent.ComponentType ?? FindType(intent.Component?.ClassName);
            var activity = (Activity)System.Activator.CreateInstance(type);
            activity.AttachBaseContext(new PackageContext(this, resources));
            activity.Intent = intent;
            activity.Application = Application;
            activity.TaskId = nextTaskId++;
            activity.Thread = this;
            Activities.Add(activity);
            return activity;
        }

        internal void Orient(ScreenOrientation orientation)
        {
            var metrics = resources.DisplayMetrics;
            var landscape = orientation == ScreenOrientation.Landscape || orientation == ScreenOrientation.SensorLandscape;
            var portrait = orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.SensorPortrait;
            if ((landscape && metrics.HeightPixels > metrics.WidthPixels) || (portrait && metrics.WidthPixels > metrics.HeightPixels))
                (metrics.WidthPixels, metrics.HeightPixels) = (metrics.HeightPixels, metrics.WidthPixels);
            var configuration = resources.Configuration;
            configuration.Orientation = metrics.WidthPixels > metrics.HeightPixels ? Content.Res.Orientation.Landscape : Content.Res.Orientation.Portrait;
            configuration.ScreenWidthDp = (int)(metrics.WidthPixels / metrics.Density);
            configuration.ScreenHeightDp = (int)(metrics.HeightPixels / metrics.Density);
            configuration.SmallestScreenWidthDp = Math.Min(configuration.ScreenWidthDp, configuration.ScreenHeightDp);
        }

        internal Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case Context.ActivityService: return new ActivityManager(this);
                case Context.NotificationService: return notificationManager;
                case Context.InputMethodService: return inputMethodManager;
                default: return null;
            }
        }

        internal ISharedPreferences GetSharedPreferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out var shared))
                    preferences[name] = shared = new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", name + ".json"));
                return shared;
            }
        }

        /// <summary>Creates the activity the intent names and brings it to the front.</summary>
        public Activity Launch(Intent intent)
        {
            var activity = NewActivity(intent);
            Switch(activity, () => Instrumentation.CallActivityOnCreate(activity, null));
            return activity;
        }

        /// <summary>
        /// Brings a running activity of the app to the front, or (null) the home screen: the one in
        /// front pauses, the other (re)starts and resumes, the one that was in front stops, and the
        /// finished ones are destroyed.
        /// </summary>
        public void BringToFront(Activity activity)
        {
            if (activity != Front)
                Switch(activity, () => Instrumentation.CallActivityOnRestart(activity));
        }

        void Switch(Activity next, Action create)
        {
            var previous = Front;
            if (previous != null)
                Instrumentation.CallActivityOnPause(previous);
            if (next != null)
            {
                create();
                Instrumentation.CallActivityOnStart(next);
                Instrumentation.CallActivityOnResume(next);
            }
            Front = next;
            if (previous != null)
                Instrumentation.CallActivityOnStop(previous);
            foreach (var finished in Activities.Where(a => a.IsFinishing && a != next).ToList())
            {
                Instrumentation.CallActivityOnDestroy(finished);
                Activities.Remove(finished);
            }
        }

        /// <summary>The home key: the home intent.</summary>
        public void PressHome() => Start(new Intent(Intent.ActionMain).AddCategory(Intent.CategoryHome));

        internal void StartActivity(Intent intent)
        {
            StartedActivities.Add(intent);
            Log.Info("ActivityManager", "START " + intent);
            new Handler(Looper.MainLooper).Post(() => Start(intent));
        }

        /// <summary>
        /// What the system does with an intent the app sends (once the app's call has returned): an
        /// activity of the app is brought to the front (a running single-instance one again, after
        /// the app's others have finished for a new clear task); the home intent goes to the home
        /// activity the package manager resolves, or to the home chooser. Other apps' activities are
        /// not on this device.
        /// </summary>
        void Start(Intent intent)
        {
            var type = intent.ComponentType ?? (intent.Component?.PackageName == PackageName ? FindType(intent.Component.ClassName) : null);
            if (type == null && intent.Categories.Contains(Intent.CategoryHome))
            {
                var home = PackageManager.ResolveActivity(intent, PackageInfoFlags.MatchDefaultOnly);
                if (home.ActivityInfo.PackageName == PackageManager.Chooser)
                {
                    ChooseHome(intent);
                    return;
                }
                if (home.ActivityInfo.PackageName != PackageName)
                {
                    BringToFront(null);
                    return;
                }
                intent = HomeIntent(home.ActivityInfo);
                type = FindType(home.ActivityInfo.Name);
            }
            if (type == null)
                return;
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                foreach (var activity in Activities)
                    activity.Finish();
            var running = type.GetCustomAttribute<ActivityAttribute>(false)?.LaunchMode == LaunchMode.SingleInstance
                ? Activities.FirstOrDefault(a => a.GetType() == type && !a.IsFinishing) : null;
            if (running != null)
                BringToFront(running);
            else
                Launch(intent);
        }

        /// <summary>
        /// The system's home chooser: the home activities (an app's under the label the intent's
        /// initial intents give its package, if any), then "Just once" or "Always" for the one
        /// checked.
        /// </summary>
        void ChooseHome(Intent intent)
        {
            var homes = PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            var labelled = ((intent.Extras?.Get(Intent.ExtraInitialIntents) as Intent.ParcelableArray)?.Items ?? new IParcelable[0]).OfType<LabeledIntent>();
            var labels = homes.Select(h => labelled.FirstOrDefault(l => l.SourcePackage == h.ActivityInfo.PackageName)?.NonLocalizedLabel ?? h.NonLocalizedLabel).ToArray();
            var chooser = new AlertDialog.Builder(Application).SetTitle("Select a home app").SetSingleChoiceItems(labels, -1, null);
            chooser.SetNegativeButton("Just once", (sender, e) => GoHome(homes, ((AlertDialog)sender).CheckedItem, false));
            chooser.SetPositiveButton("Always", (sender, e) => GoHome(homes, ((AlertDialog)sender).CheckedItem, true));
            chooser.Create().Show();
        }

        void GoHome(IList<ResolveInfo> homes, int chosen, bool always)
        {
            if (chosen < 0)
                return;
            var home = homes[chosen].ActivityInfo;
            if (always)
                PackageManager.SetPreferredHome(home);
            if (home.PackageName == PackageName)
                Start(HomeIntent(home));
            else
                BringToFront(null);
        }

        static Intent HomeIntent(ActivityInfo home)
            => new Intent(Intent.ActionMain).AddCategory(Intent.CategoryHome).SetComponent(new ComponentName(home.PackageName, home.Name));

        /// <summary>A service of the app is created on its first start and gets each start's intent.</summary>
        internal ComponentName StartService(Intent intent)
        {
            if (!services.TryGetValue(intent.ComponentType, out var service))
            {
                services[intent.ComponentType] = service = (Service)System.Activator.CreateInstance(intent.ComponentType);
                service.AttachBaseContext(new PackageContext(this, resources));
                service.OnCreate();
            }
            service.OnStartCommand(intent, StartCommandFlags.None, 1);
            return intent.Component;
        }

        internal bool StopService(Intent intent)
        {
            if (!services.Remove(intent.ComponentType, out var service))
                return false;
            service.OnDestroy();
            return true;
        }

        /// <summary>
        /// The Java name a type is known by: the one its Activity, Service or BroadcastReceiver
        /// attribute gives, else its lower-cased namespace and its name.
        /// </summary>
        public static string JavaName(Type type)
        {
            var name = type.GetCustomAttribute<ActivityAttribute>(false)?.Name ?? type.GetCustomAttribute<ServiceAttribute>(false)?.Name
                ?? type.GetCustomAttribute<BroadcastReceiverAttribute>(false)?.Name;
            return name ?? type.Namespace?.ToLowerInvariant() + "." + type.Name;
        }

        /// <summary>
        /// The type of a component of the package, looked for in the package's assemblies that are
        /// built against Android.
        /// </summary>
        Type FindType(string javaName)
            => javaName == null ? null : PackageTypes().FirstOrDefault(t => JavaName(t) == javaName);

        /// <summary>
        /// The package's resources as its R class (the Resource class of the launcher activity's
        /// assembly) numbers them: id to type ("layout", "drawable", "id", ...) and name, and back.
        /// </summary>
        internal IReadOnlyDictionary<int, (string Type, string Name)> ResourceTable
            => resourceTable ?? (resourceTable = FindType(launcherActivity).Assembly.GetTypes()
                .Where(t => t.Name == "Resource" && t.DeclaringType == null)
                .SelectMany(r => r.GetNestedTypes()).SelectMany(kind => kind.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(int)).Select(f => ((int)f.GetRawConstantValue(), (kind.Name.ToLowerInvariant(), f.Name))))
                .GroupBy(e => e.Item1).ToDictionary(g => g.Key, g => g.First().Item2));

        IReadOnlyDictionary<int, (string Type, string Name)> resourceTable;

        /// <summary>A resource's file as the package ships it: Resources/type/name.xml.</summary>
        internal string ResourceFile(int id)
            => ResourceTable.TryGetValue(id, out var entry) ? Path.Combine(packageFolder, "Resources", entry.Type, entry.Name + ".xml") : null;

        IEnumerable<Type> PackageTypes()
            => Directory.GetFiles(packageFolder, "*.dll").Where(ReferencesAndroid).SelectMany(file => Assembly.Load(AssemblyName.GetAssemblyName(file)).GetTypes());

        static bool ReferencesAndroid(string file)
        {
            using (var stream = File.OpenRead(file))
            using (var reader = new PEReader(stream))
            {
                if (!reader.HasMetadata)
                    return false;
                var metadata = reader.GetMetadataReader();
                return metadata.AssemblyReferences.Any(r => metadata.GetString(metadata.GetAssemblyReference(r).Name) == "Mono.Android");
            }
        }
    }
}
