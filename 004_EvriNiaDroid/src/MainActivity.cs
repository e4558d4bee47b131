/*
 * Starts the Android host for the Xamarin.Forms app and forwards Android lifecycle events into it.
 * OnCreate runs a fixed sequence: it sets the kiosk-service state, locks orientation by device
 * idiom, and stops on rooted devices. It then configures the Com.Adobe.Mobile and App Center SDKs,
 * subscribes pages' orientation messages, normalizes App screen sizes, loads App and asks for
 * permissions. Push payloads are written to App.pushModel and Application.Properties, which
 * SetCustomNotification reads back after launch. A nested helper scrolls or resizes the content
 * view when the visible window frame shrinks, and two disabled subclasses register the same
 * activity as a home-screen launcher.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xfx;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using EvriNia.Views;
using Plugin.Permissions;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Reflection;
using Android.Support.V4.App;
using EvriNia.ViewModels.Utilities;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Android.Graphics;
using Microsoft.AppCenter.Push;
using System.Linq;
using Plugin.Permissions.Abstractions;
using Android.Net;
using Plugin.CurrentActivity;
using EvriNia.Droid.Utilities;
using Android.Provider;
using EvriNia.Droid.DependencyServices;
using Com.Adobe.Mobile;

namespace EvriNia.Droid
{
    /// <summary>
    /// ConfigurationChanges covers ScreenSize and Orientation, so rotating the device, or changing
    /// RequestedOrientation from the message handlers below, does not re-create the activity and
    /// rerun OnCreate.
    /// </summary>
    [Activity(Label = "RalsaRex", Icon = "@drawable/AppIcon", Name = "it.velbenix.ralsarex.MainActivity", UiOptions = UiOptions.None, ConfigurationChanges=ConfigChanges.ScreenSize | ConfigChanges.Orientation, ResizeableActivity = false)]
    public class MainActivity : FormsApplicationActivity
    {
        private bool _allowLandscape;
        bool allowBothOrientation;
        /// <summary>
        /// Set false in OnPause and OnStop and true in OnResume; isInBackground asks
        /// ActivityManager instead of reading this flag.
        /// </summary>
        private bool IsForeground;
        /// <summary>
        /// Seconds between heap checks in CheckAppMemory; multiplied by 1000 because WaitAndExecute
        /// takes milliseconds.
        /// </summary>
        int CHECK_MEMORY_FREQ_SECONDS = 20;
        /// <summary>
        /// CheckAppMemory forces a collection when the free share of the maximum heap is at or
        /// below this percentage.
        /// </summary>
        long LOW_MEMORY_THRESHOLD_PERCENT = 30;
        private Handler memoryHandler_;
        /// <summary>
        /// Scratch values used only to swap App.ScreenWidth and App.ScreenHeight in OnCreate.
        /// </summary>
        private int Height;
        private int Width;
        /// <summary>
        /// The same id is passed to CreateNotificationChannel and to NotificationCompat.Builder,
        /// which ties foreground push notifications to the channel created at startup.
        /// </summary>
        public string CHANNEL_ID = "it.velbenix.ralsarex.CHANNEL_ID";
        private static string PREFID_KIOSK_MODE = "pref_idkiosk_mode";

        protected override void OnCreate(Bundle bundle)
        {
            // Forms.Init must run before DependencyService.Get and Forms.Context are used below,
            // and LoadApplication comes only after every SDK and renderer has been initialized.
            base.OnCreate(bundle);

            this.Window.SetSoftInputMode(SoftInput.AdjustResize);

            global::Xamarin.Forms.Forms.Init(this, bundle);

            // The current-activity plugin is given this activity before anything that needs it
            // runs, such as the permission requests at the end of OnCreate.
            CrossCurrentActivity.Current.Activity = this;
            CrossCurrentActivity.Current.Init(this, bundle);
            
            global::Xamarin.Forms.Forms.Init(this, bundle);
            #region KIOSK MODE
            // When the app is the default launcher or kiosk mode is on, the service is stopped and
            // started again so that it always receives this activity's current TaskId in the
            // "taskId" extra. An analytics action is also tracked on this path.
            if(DependencyService.Get<ILauncherModeService>().IsMyLauncherDefault() || EvriNia.Droid.DependencyServices.KioskService.IsKioskModeActive(this.ApplicationContext)){
                Xamarin.Forms.Forms.Context.StopService(new Intent(Xamarin.Forms.Forms.Context, typeof(EvriNia.Droid.DependencyServices.KioskService)));
                var KioskService = new Intent(Xamarin.Forms.Forms.Context, typeof(EvriNia.Droid.DependencyServices.KioskService));
                KioskService.PutExtra("taskId", TaskId);
                Xamarin.Forms.Forms.Context.StartService(KioskService);
                DependencyService.Get<IADBMobileService>().TrackAction(EvriNia.ViewModels.Constants.SICUREZZABIMBOOK, new Dictionary<string, object>(), EvriNia.ViewModels.BaseViewModel.AppContext);
                
            } else {
                Xamarin.Forms.Forms.Context.StopService(new Intent(Xamarin.Forms.Forms.Context, typeof(EvriNia.Droid.DependencyServices.KioskService)));
                //escludo il serviceKiosk se la mainActivity non è il catalogo..perchè se si è nel catalogo il kiosk deve essere attivo..visto che l'esclusione del service KIOSK dall'elenco delle app utilizzate avviene solo quando si clicca su deattiva nella trattativa store
                if(this.LocalClassName.Contains("Launcher")){
                    var KioskService = new Intent(Xamarin.Forms.Forms.Context, typeof(EvriNia.Droid.DependencyServices.KioskService));
                    KioskService.PutExtra("taskId", TaskId);
                    Xamarin.Forms.Forms.Context.StartService(KioskService);
                }
            }
            
            #endregion

            var play = DependencyService.Get<IMediaPlayHelper>();
            // Sets the starting orientation: tablets stay landscape and phones portrait, with the
            // sensor choosing either direction. Other idioms keep the manifest default.
            TargetIdiom mainPage = Device.Idiom;
            switch (mainPage)
            {
                case TargetIdiom.Tablet:
                    RequestedOrientation = ScreenOrientation.SensorLandscape;
                    break;

                case TargetIdiom.Phone:
                    RequestedOrientation = ScreenOrientation.SensorPortrait;
                    break;
            }

            var curVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var context = Xamarin.Forms.Forms.Context;
            // On a rooted device only an alert is shown, and its OK button quits the app. The
            // return skips all later setup, including LoadApplication, so no Forms page is ever
            // loaded.
            if (DeviceUtilities.IsDeviceRooted(this))
            {
                var alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("DISPOSITIVO ROOTATO");
                alert.SetMessage("Non è possibile utilizzare questa applicazione in dispositivi con privilegi da SuperUser");
                alert.SetNegativeButton("OK", (senderAlert, args) => {
                    alert.Dispose();
                    DeviceUtilities.QuitApplication();
                });

                Android.App.Dialog dialog = alert.Create();
                dialog.Show();

                return;
            }
            
            
            //-------------------
            Config.SetContext(context);
            // The Adobe Mobile SDK gets its context and JSON config from assets here, before
            // OnResume calls Config.CollectLifecycleData.
            var assetManager = this.Assets;
            Config.DebugLogging = (Java.Lang.Boolean)false;
            var stream = assetManager.Open("ADBMobileConfigProduzione.json");
            Config.OverrideConfigStream(stream);

            // Joins the version name and the version code with a dot, so name "2.3" and code 45
            // give "2.3.45".
            var versionName = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName + "." + context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode.ToString();
            Constants.appVersion = versionName;

            // The push handler is attached only while App Center is still unconfigured. If the
            // activity is created again in the same process, no second handler is added, and the
            // existing lambda stays bound to the first instance.
            if (!AppCenter.Configured)
            {
                Microsoft.AppCenter.Push.Push.PushNotificationReceived += (sender, e) =>
                {
                    PushNotificationReceived(sender, e);
                };
            }
            //Init AppCenter
            AppCenter.Start("YOUR_APPCENTER_APP_SECRET",
                  typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Crashes), typeof(Push));
            
		    FFImageLoading.Forms.Droid.CachedImageRenderer.Init();
            ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer.Init();
           
            Xfx.XfxControls.Init();
            // "AllowLandscapeModeTrue" frees rotation fully. "AllowLandscapeModeFalse" from the
            // media and sleep pages forces portrait on every idiom, while WebViewerPage restores
            // the idiom default chosen earlier in OnCreate.
            MessagingCenter.Subscribe<MediaPlayerMobilePage>(this, "AllowLandscapeModeTrue", (sender) => {
                RequestedOrientation = ScreenOrientation.FullSensor;
            }, null);
            MessagingCenter.Subscribe<MediaPlayerMobilePage>(this, "AllowLandscapeModeFalse", (sender) => {
                RequestedOrientation = ScreenOrientation.SensorPortrait;
            }, null);
            MessagingCenter.Subscribe<MediaPlayerPageViewModel>(this, "AllowLandscapeModeFalse", (sender) => {
                RequestedOrientation = ScreenOrientation.SensorPortrait;
            }, null);
            MessagingCenter.Subscribe<WebViewerPage>(this, "AllowLandscapeModeTrue", (sender) =>
            {
                RequestedOrientation = ScreenOrientation.FullSensor;
            }, null);
            MessagingCenter.Subscribe<WebViewerPage>(this, "AllowLandscapeModeFalse", (sender) =>
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    RequestedOrientation = ScreenOrientation.SensorPortrait;
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    RequestedOrientation = ScreenOrientation.SensorLandscape;
                }
            }, null);
            MessagingCenter.Subscribe<SleepMobilePage>(this, "AllowLandscapeModeFalse", (sender) => {
                RequestedOrientation = ScreenOrientation.SensorPortrait;
            }, null);
            // Must run before the swap below, because it fills App.ScreenWidth and
            // App.ScreenHeight and computes the diagonal from the unswapped values.
            InitFontScale();
            App.MyTaskId = this.TaskId;
            // After this step tablets keep the larger side in ScreenHeight and phones keep it in
            // ScreenWidth. A 1920x1200 tablet becomes width 1200 and height 1920, and a 1080x1920
            // phone becomes width 1920 and height 1080.
            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (App.ScreenWidth > App.ScreenHeight)
                {
                    Height = App.ScreenWidth;
                    Width = App.ScreenHeight;
                    App.ScreenHeight = Height;
                    App.ScreenWidth = Width;
                }
            }
            else
            {
                if (App.ScreenWidth < App.ScreenHeight)
                {
                    Height = App.ScreenWidth;
                    Width = App.ScreenHeight;
                    App.ScreenHeight = Height;
                    App.ScreenWidth = Width;
                }
            }
            //create notification channel
            CreateNotificationChannel();
            VerifyInstallReferrer();
            // SetCustomNotification runs after LoadApplication because it reads
            // Application.Current.Properties, which exists only once App has been created.
            LoadApplication(new App());
            DeviceUtilities.SetCertVerification(ApplicationContext);
            SetCustomNotification();
            //gest premission
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                DisplayRequestForAllPermissions();
            }
            // Starts the self-rescheduling heap check, which runs every CHECK_MEMORY_FREQ_SECONDS.
            CheckAppMemory();
        }

        /// <summary>
        /// Overrides every lookup of Resources so the configuration's FontScale is 1 and the system
        /// font-size setting does not enlarge text. InitFontScale therefore reads App.FontScale
        /// from this override.
        /// </summary>
        public override Android.Content.Res.Resources Resources
        {
            get
            {
                // get the current resources
                Android.Content.Res.Resources res = base.Resources;

                // new config for font scale granularity
                Android.Content.Res.Configuration config = new Android.Content.Res.Configuration();
                config.FontScale = 1;
                //Create configuration context after android API 25
                if (Build.VERSION.SdkInt >= BuildVersionCodes.NMr1)
                {
                    // From API 25 (NMr1) the override goes through a new configuration context
                    // whose Resources are returned. Earlier versions update the base resources in
                    // place.
                    return CreateConfigurationContext(config).Resources;
                }
                else
                {
                    //update the display metrics with the new config
                    res.UpdateConfiguration(config, res.DisplayMetrics);
                    return res;
                }
            }
        }

        protected override void AttachBaseContext(Android.Content.Context @base)
        {
            base.AttachBaseContext(@base);
        }
        
        /// <summary>
        /// Copies display metrics from Forms.Context into App statics. The diagonal is in pixels:
        /// 1080x1920 gives sqrt(1166400 + 3686400), about 2202.9.
        /// </summary>
        void InitFontScale()
        {
            App.FontScale = this.Resources.Configuration.FontScale;
            App.ScreenWidth = Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.WidthPixels;
            App.ScreenHeight = Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.HeightPixels;

            App.ScreenDensity = Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.ScaledDensity;
            App.Density = Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.Density;
            App.Xdpi = Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.Xdpi;
            App.ScreenDiagonal = (float)Java.Lang.Math.Sqrt(Java.Lang.Math.Pow(App.ScreenHeight, 2) + Java.Lang.Math.Pow(App.ScreenWidth, 2));

            // Only logged. With diagonal 2202.9, density 3 and FontScale 1 it is 2202.9 / 9 / 1,
            // about 244.8.
            float roundedBoxControlSize = App.ScreenDiagonal / (3 * App.Density) / App.FontScale;
            Console.WriteLine("Configuration :App.FontScale ->" + App.FontScale.ToString());
            Console.WriteLine("Configuration :App.ScreenWidth ->" + App.ScreenWidth.ToString());
            Console.WriteLine("Configuration :App.ScreenHeight ->" + App.ScreenHeight.ToString());

            Console.WriteLine("Configuration :ScreenDensity ->" + App.ScreenDensity.ToString());
            Console.WriteLine("Configuration :Density ->" + App.Density.ToString());
            Console.WriteLine("Configuration :Xdpi ->" + App.Xdpi.ToString());
            Console.WriteLine("Configuration :App.ScreenDiagonal ->" + App.ScreenDiagonal.ToString());
            Console.WriteLine("Configuration :RoundedBoxControlSize ->" + roundedBoxControlSize.ToString());
        }
        void CreateNotificationChannel()
        {
            // Notification channels exist only from API 26, so earlier versions return.
            // Registering the same CHANNEL_ID again on a later OnCreate does not add a second
            // channel.
            if ((int)Android.OS.Build.VERSION.SdkInt < 26)
            {
                return;
            }
            var name = "it.velbenix.ralsarex";
            var description = "Notifiche RalsaRex";
            var channel = new NotificationChannel(CHANNEL_ID, name, NotificationImportance.High)
            {
                Description = description,
                Importance = NotificationImportance.High,
                LockscreenVisibility = NotificationVisibility.Public
            };

            NotificationManager notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }
        /// <summary>
        /// Call notification push microsoft
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PushNotificationReceived(object sender, PushNotificationReceivedEventArgs e)
        {
            // A fresh pushModel is created only when custom data is present. Both blocks can run
            // for one payload, so a message with Titolo, Descrizione and BodyUrl sets all three
            // fields. The values are also written to Application.Properties, where
            // SetCustomNotification can read them back.
            if (e.CustomData != null)
            {
                App.pushModel = new PushNotificationModel();
                if (e.CustomData.ContainsKey("Titolo") && e.CustomData.ContainsKey("Descrizione"))
                {
                    App.pushModel.IsPushStart = true;
                    App.pushModel.Title = e.CustomData["Titolo"];
                    App.pushModel.Description = e.CustomData["Descrizione"];
                    Xamarin.Forms.Application.Current.Properties["pushModel.IsPushStart"] = true;
                    Xamarin.Forms.Application.Current.Properties["pushModel.Titolo"] = e.CustomData["Titolo"];
                    Xamarin.Forms.Application.Current.Properties["pushModel.Descrizione"] = e.CustomData["Descrizione"];
                }
                if (e.CustomData.ContainsKey("Titolo") && e.CustomData.ContainsKey("BodyUrl"))
                {
                    App.pushModel.IsPushStart = true;
                    App.pushModel.Title = e.CustomData["Titolo"];
                    App.pushModel.BodyUrl = e.CustomData["BodyUrl"];
                    Xamarin.Forms.Application.Current.Properties["pushModel.IsPushStart"] = true;
                    Xamarin.Forms.Application.Current.Properties["pushModel.Titolo"] = e.CustomData["Titolo"];
                    Xamarin.Forms.Application.Current.Properties["pushModel.BodyUrl"] = e.CustomData["BodyUrl"];
                }
            }
            // A local notification is built only when ActivityManager reports this package in a
            // foreground process.
            if (!isInBackground())
            {
                NotificationCompat.BigTextStyle bgStyle = new NotificationCompat.BigTextStyle();
                // A null message becomes an empty string for the expanded text, while
                // SetContentText below still receives e.Message unchanged.
                var message = e.Message == null ? "" : e.Message;
                bgStyle.BigText(message);
                bgStyle.SetSummaryText(" ");

                // Tapping the notification fires this activity's current Intent once, because of
                // the OneShot flag.
                PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, this.Intent,
                    PendingIntentFlags.OneShot);
                NotificationCompat.Builder notificationBuilder = new NotificationCompat.Builder(this, CHANNEL_ID)
                .SetOnlyAlertOnce(true)
                .SetContentIntent(pendingIntent)
                .SetAutoCancel(true)
                .SetContentTitle(e.Title)
                .SetContentText(e.Message)
                .SetBadgeIconType(Resource.Drawable.AppIcon)
                .SetSmallIcon(Resource.Drawable.AppIcon)
                .SetPriority((int)NotificationPriority.High)
                .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.AppIcon))
                .SetStyle(bgStyle);

                var notification = notificationBuilder.Build();
                var notificationManager = this.GetSystemService(NotificationService) as NotificationManager;
                // The id is fixed, so each new foreground push replaces the previous notification
                // instead of stacking.
                notificationManager.Notify(10010, notification);
            }
        }
        /// <summary>
        /// Set the Custom notification in Application Properties
        /// </summary>
        void SetCustomNotification()
        {
            if (Xamarin.Forms.Application.Current != null && Xamarin.Forms.Application.Current.Properties != null)
            {
                // Restores pushModel from the persisted keys only while the start flag is true.
                // Each matching block then sets the flag to false so the data is applied once. If
                // the flag is true but neither key pair is present, the flag stays true.
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("pushModel.IsPushStart") &&
               (bool)Xamarin.Forms.Application.Current.Properties["pushModel.IsPushStart"])
                {
                    if (App.pushModel == null)
                    {
                        App.pushModel = new PushNotificationModel();
                    }
                    if (Xamarin.Forms.Application.Current.Properties.ContainsKey("pushModel.Titolo")
                    && Xamarin.Forms.Application.Current.Properties.ContainsKey("pushModel.Descrizione"))
                    {
                        App.pushModel.IsPushStart = true;
                        App.pushModel.Title = (string)Xamarin.Forms.Application.Current.Properties["pushModel.Titolo"];
                        App.pushModel.Description = (string)Xamarin.Forms.Application.Current.Properties["pushModel.Descrizione"];
                        Xamarin.Forms.Application.Current.Properties["pushModel.IsPushStart"] = false;
                    }
                    if (Xamarin.Forms.Application.Current.Properties.ContainsKey("pushModel.Titolo")
                    && Xamarin.Forms.Application.Current.Properties.ContainsKey("pushModel.BodyUrl"))
                    {
                        App.pushModel.IsPushStart = true;
                        App.pushModel.Title = (string)Xamarin.Forms.Application.Current.Properties["pushModel.Titolo"];
                        App.pushModel.BodyUrl = (string)Xamarin.Forms.Application.Current.Properties["pushModel.BodyUrl"];
                        Xamarin.Forms.Application.Current.Properties["pushModel.IsPushStart"] = false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns false only when a process with Foreground importance lists this package. An
        /// exception, including a null ActivityManager or process list, falls through to true, so
        /// no local notification is shown in that case.
        /// </summary>
        bool isInBackground()
        {
            try
            {
                ActivityManager am = this.GetSystemService(Context.ActivityService) as ActivityManager;
                IList<ActivityManager.RunningAppProcessInfo> runningProccesses = am.RunningAppProcesses;
                foreach (ActivityManager.RunningAppProcessInfo processInfo in runningProccesses)
                {
                    if (processInfo.Importance == Importance.Foreground)
                    {
                        foreach (string activeProcess in processInfo.PkgList)
                        {
                            if (activeProcess == this.PackageName)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception eccetion)
            {

            }

            return true;
        }
        void logIdDevice(string id)
        {

        }
        /// <summary>
        /// Misurazione google play - push store
        /// </summary>
        void VerifyInstallReferrer()
        {
            // Intent.Data is null for an ordinary launcher start, so the query is read only when
            // the activity was opened with a URI.
            Android.Net.Uri urlData = Intent.Data; // intercepting the url
            if (urlData != null)
            {
                var query = urlData.GetQueryParameter("utm_source");
                if (query != null)
                {
                    var path = urlData.Path;
                }
            }
        }

        void AndroidEnvironmentUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
        }


        /// <summary>
        /// Free percentage is taken against the maximum heap: with max 256 MB and total 192 MB it
        /// is 100 * (1 - 0.75) = 25, which is at or below 30, so a collection is forced. Each pass
        /// then schedules the next through WaitAndExecute, so the loop continues as long as the
        /// process lives.
        /// </summary>
        public async void CheckAppMemory()
        {
            Java.Lang.Runtime runtime = Java.Lang.Runtime.GetRuntime();
            long maxMemory = runtime.MaxMemory();
            long allocatedMemory = runtime.TotalMemory();
            float percFree = 100f * ((1f - (float)allocatedMemory / (float)maxMemory));

            if (percFree <= LOW_MEMORY_THRESHOLD_PERCENT)
                HandleLowMemory();

            await WaitAndExecute(CHECK_MEMORY_FREQ_SECONDS * 1000, () =>
            {
                CheckAppMemory();
            });

        }
        protected async Task WaitAndExecute(int milisec, Action actionToExecute)
        {
            await Task.Delay(milisec);
            actionToExecute();
        }
        public void HandleLowMemory()
        {
            // Forces a generation-0 collection of the managed heap only.
            System.GC.Collect(0, GCCollectionMode.Forced);
        }
        
       
        protected override void OnPause()
        {
            IsForeground = false;
            try
            {
                var count = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count;
                // With at least two pages, a profile-management page on top is removed, so
                // resuming does not return to it. Any exception, such as a null MainPage, is
                // swallowed so that base.OnPause still runs.
                if(count >= 2)
                {
                    var page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count - 1];
                    if(page is ProfileManageMobilePage || page is ProfileManagePage)
                    {
                        Xamarin.Forms.Application.Current.MainPage.Navigation.RemovePage(page);
                    }
                }
            }
            catch(Exception eccetion)
            {

            }

            base.OnPause();
            // Pairs with Config.CollectLifecycleData in OnResume. The "Pause" message and the
            // media stop let subscribers halt playback.
            Config.PauseCollectingLifecycleData();
            MessagingCenter.Send(this, "Pause");
            DependencyService.Get<IMediaPlayHelper>().Stop();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Subscribers to "Dispose" release their resources when the activity is destroyed.
            MessagingCenter.Send(this, "Dispose");
        }
        protected override void OnStop()
        {
            IsForeground = false;
            try
            {
                // Pauses the view model of a media player page on top of the stack. An empty stack
                // makes the index -1 and throws, and the catch absorbs that.
                var page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count - 1];
                if (page is MediaPlayerMobilePage)
                {
                    ((MediaPlayerMobilePage)page)._viewModel.Pause();
                }

                if (page is MediaPlayerPage)
                {
                    ((MediaPlayerPage)page)._viewModel.Pause();
                }
            }
            catch (Exception ex)
            {
                
            }

            base.OnStop();
        }

        protected override void OnResume()
        {
            IsForeground = true;
            base.OnResume();
            Config.CollectLifecycleData(this);
            // Restarts lifecycle collection for the Adobe SDK, and the "Play" message lets
            // subscribers resume.
            MessagingCenter.Send(this, "Play");
        }
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // While ShowDeactiveButton is true and only the root page is left, every key is
            // consumed by returning true. On a splash root page the base handler still runs, but
            // its result is ignored.
            if(DependencyService.Get<ILauncherModeService>().ShowDeactiveButton())
            {
                if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count <= 1)
                {
                    var page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[0];
                    if (page is ExtendedSplashMobilePage || page is ExtendedSplashPage)
                    {
                        base.OnKeyDown(keyCode, e);
                    }
                    return true;
                }
            }
            return base.OnKeyDown(keyCode, e);
        }


        protected override void OnNewIntent(global::Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
            // When the running activity gets a new intent, App Center checks whether it came from
            // a notification tap so that its push event can be raised.
            Microsoft.AppCenter.Push.Push.CheckLaunchedFromNotification(this, intent);

        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Forwards the results so the permission plugin's pending RequestPermissionsAsync
            // tasks can complete.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        /// <summary>
        /// Gest premission device
        /// </summary>
        /// <returns></returns>
        protected async Task DisplayRequestForAllPermissions()
        {
            //ask for all permissions, this will be displayed as a pop up asking for all permissions the app needs
            try
            {
                // Camera and Storage are checked first, and only those not yet granted are
                // requested together in one batch.
                var permissionRequired = new List<Plugin.Permissions.Abstractions.Permission>();
                permissionRequired.Add(Plugin.Permissions.Abstractions.Permission.Camera);
                permissionRequired.Add(Plugin.Permissions.Abstractions.Permission.Storage);
                var permissionToAsk = new List<Plugin.Permissions.Abstractions.Permission>();
                //Controllo se ha tutti i permessi - se manca almeno uno, aggiungo il permesso alla lista.
                // this will be displayed as a pop up asking for all permissions the app needs
                foreach (var permission in permissionRequired)
                {
                    var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
                    if (status != PermissionStatus.Granted)
                    {
                        permissionToAsk.Add(permission);
                    }
                }

                var result = await CrossPermissions.Current.RequestPermissionsAsync(permissionToAsk.ToArray());

                //check if the lsit has already been granted
                foreach (var permission in result)
                {
                    //check if permission is granted, if not ask individually , this will show the individual permission ask dialog
                    var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission.Key);
                    // Any permission still Denied after the batch is requested again on its own.
                    // Any exception in the sequence is caught, so nothing escapes this async
                    // method.
                    if (status == PermissionStatus.Denied)
                    {
                        await CrossPermissions.Current.RequestPermissionsAsync(permission.Key);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        public class AndroidBug5497WorkaroundForXamarinAndroid
        {

            /// <summary>
            /// The new instance stays reachable through the GlobalLayout handler it attaches, so
            /// nothing needs to keep a reference to it.
            /// </summary>
            public static void assistActivity(Activity activity)
            {
                new AndroidBug5497WorkaroundForXamarinAndroid(activity);
            }
            private Android.Views.View mChildOfContent;
            /// <summary>
            /// Starts at 0, so the first layout pass always counts as a change.
            /// </summary>
            private int usableHeightPrevious;
            private FrameLayout.LayoutParams frameLayoutParams;
            private int lastscrollY;
            private FrameLayout content;
            /// <summary>
            /// Reads child 0 of the content frame, so it must run after the activity's content view
            /// has been set.
            /// </summary>
            private AndroidBug5497WorkaroundForXamarinAndroid(Activity activity)
            {
                content = activity.FindViewById<FrameLayout>(Android.Resource.Id.Content);
                mChildOfContent = content.GetChildAt(0);
                var vto = mChildOfContent.ViewTreeObserver;
                vto.GlobalLayout += delegate (object sender, EventArgs e)
                {
                    possiblyResizeChildOfContent();

                };

                frameLayoutParams = (FrameLayout.LayoutParams)mChildOfContent.LayoutParameters;
            }

            private void possiblyResizeChildOfContent()
            {
                int usableHeightNow = computeUsableHeight();
                // Work happens only when the visible height changes, which keeps repeated layout
                // passes cheap.
                if (usableHeightNow != usableHeightPrevious)
                {
                    Android.Views.View v = content.FindFocus();
                    int scrollY = 0;
                    int activeViewY = 0;
                    if (v != null)
                    {
                        int[] location = new int[2];
                        v.GetLocationOnScreen(location);
                        activeViewY = location[1];
                        // With usable height 1000 and a 100 px focused view at y 1100, scrollY =
                        // 1100 - 1000 + 150 = 250. At y 900, which is at least 1000 - 150, scrollY
                        // = 200.
                        if (activeViewY >= usableHeightNow)
                        {
                            scrollY = activeViewY - usableHeightNow + (int)(v.Height * 1.5);
                        }
                        else if (activeViewY >= usableHeightNow - (int)(v.Height * 1.5))
                        {
                            scrollY = v.Height * 2;
                        }
                    }

                    int heightDifference = mChildOfContent.RootView.Height - usableHeightNow;
                    // A positive difference means part of the root view is hidden, for example by
                    // the keyboard, so the content scrolls to keep the focused view visible.
                    // Otherwise the height is reset, focus is cleared and the content scrolls back
                    // to the top.
                    if (heightDifference > 0)
                    {
                        lastscrollY = scrollY;
                        mChildOfContent.ScrollY = scrollY;
                    }
                    else
                    {
                        if (heightDifference < 0)
                        {
                            frameLayoutParams.Height = App.ScreenHeight;
                        }
                        else
                        {
                            frameLayoutParams.Height = mChildOfContent.RootView.Height;
                        }
                        if (v != null)
                        {
                            v.ClearFocus();
                        }
                        mChildOfContent.ScrollTo(0, 0);
                        lastscrollY = 0;
                    }
                    mChildOfContent.RequestLayout();
                    usableHeightPrevious = usableHeightNow;
                }
            }

            private int computeUsableHeight()
            {
                var frame = new global::Android.Graphics.Rect();
                mChildOfContent.GetWindowVisibleDisplayFrame(frame);
                // Before API 21 the usable height is the frame height (Bottom minus Top). From API
                // 21 it is measured from the top of the screen to Bottom.
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                    return frame.Bottom - frame.Top;
                return frame.Bottom;
            }
        }
    }

    //ATTIVITA DI APP COME LAUNCHER
    [Activity(Label = "RalsaRex", Icon = "@drawable/AppIcon", Name = "it.velbenix.ralsarex.FakeLauncherActivity1", Enabled = false, LaunchMode = LaunchMode.SingleInstance, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    [IntentFilter(new[] { Intent.ActionMain }, Categories = new[] { Intent.CategoryHome, Intent.CategoryDefault })]
    public class FakeLauncherActivity1 : MainActivity
    {
    }

    /// <summary>
    /// Same disabled home-screen registration as FakeLauncherActivity1 under a second component
    /// name. Its class name contains "Launcher", which OnCreate checks before starting the kiosk
    /// service.
    /// </summary>
    [Activity(Label = "RalsaRex", Icon = "@drawable/AppIcon", Name = "it.velbenix.ralsarex.FakeLauncherActivity2", Enabled = false, LaunchMode = LaunchMode.SingleInstance, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    [IntentFilter(new[] { Intent.ActionMain }, Categories = new[] { Intent.CategoryHome, Intent.CategoryDefault })]
    public class FakeLauncherActivity2 : MainActivity
    {
    }
}
