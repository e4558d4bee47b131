/*
 * Starts the app under Prism with a Unity container. RegisterTypes chooses a tablet or phone page
 * set from Device.Idiom, records that choice in ApplicationContext.DeviceType and registers shared
 * service instances. OnInitialized then navigates to the matching splash page inside
 * TIMNavigationPage and resolves those services into properties. OnSleep and OnResume use the
 * resolved services to stop and restart a sleep utility and, when the top page is WebViewerPage,
 * to post or restart usage tracking. ConfigureViewModelLocator replaces Prism's view-to-view-model
 * lookup with a name rule that lets tablet and phone views share one view model.
 */
using System;
using Prism;
using EvriNia.ViewModels;
using EvriNia.Views;
using System.Reflection;
using System.Globalization;
using Prism.Unity;
using EvriNia.DAL;
using Unity;
using EvriNia.Controls;
using EvriNia.ControlsMVVM;
using EvriNia.DAL.Models;
using Xamarin.Forms;
using EvriNia.Utilities;
using ExifLib;
using EvriNia.ViewModels.Utilities;
using EvriNia.IDependencyServices;
using Prism.Mvvm;
using Prism.Navigation;

[assembly: Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]

namespace EvriNia
{
    /// <summary>
    /// Prism calls RegisterTypes before OnInitialized, so every page and service used at startup
    /// must be registered there first.
    /// </summary>
    public class App : PrismApplication
    {
        public static int MyTaskId;
        /// <summary>
        /// Screen metrics kept as process-wide statics. ControlSizeProvider and
        /// ControlSizeProviderHold read ScreenHeight, ScreenWidth, ScreenDensity, Density and
        /// ScreenDiagonal in their size formulas, and any value not yet set reads as 0.
        /// </summary>
        public static int ScreenHeight;
        public static int ScreenWidth;
        public static float ScreenDensity;
        public static float FontScale;
        public static float Density;
        public static float Xdpi;
        public static PushNotificationModel pushModel;
        public static float ScreenDiagonal;
        public static bool IsLandscape;

        public App()
        {
        }

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>The service.</value>
        public ITelecomVASAPI _service { get; set; }
        /// <summary>
        /// Gets or sets the util service.
        /// </summary>
        /// <value>The util service.</value>
        public ISleepUtil _utilService { get; set; }
        /// <summary>
        /// Gets or sets the util tracking.
        /// </summary>
        /// <value>The util tracking.</value>
        public Utilities.IUsageTracking _utilTracking { get; set; }
        public IADBMobileService _adbMobileService { get; set; }
        /// <summary>
        /// Override OnInitialized method and implement page navigation based on Phone type
        /// </summary>
        async protected override void OnInitialized()
        {
            // Uses the same Device.Idiom test as RegisterTypes, so the splash page named here is
            // the one registered in the matching branch. Tablets get ExtendedSplashPage and every
            // other idiom gets ExtendedSplashMobilePage.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Both URI segments are resolved by the type names that RegisterTypeForNavigation
                // registers.
                await this.NavigationService.Navigate("TIMNavigationPage/ExtendedSplashPage");
            }
            else
            {
                await this.NavigationService.Navigate("TIMNavigationPage/ExtendedSplashMobilePage");
            }
            // Runs only after the navigation above completes. Each Resolve returns the single
            // instance passed to RegisterInstance, so these properties share objects with anything
            // else resolved from the container.
            _service = Container.Resolve<ITelecomVASAPI>();
            _utilService = Container.Resolve<ISleepUtil>();
            _utilTracking = Container.Resolve<Utilities.IUsageTracking>();
            _adbMobileService = Container.Resolve<IADBMobileService>();
        }

        /// <summary>
        /// Method to register types
        /// </summary>
        protected override void RegisterTypes()
        {
            // The whole page set is chosen once from the device idiom, and
            // ApplicationContext.DeviceType keeps that choice for later reads.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                ApplicationContext.DeviceType = ApplicationContext.DeviceStyle.Tablet;
                // TIMNavigationPage is registered in both branches because both startup URIs in
                // OnInitialized begin with it.
                Container.RegisterTypeForNavigation<TIMNavigationPage>();
                Container.RegisterTypeForNavigation<InitialPage>();
                Container.RegisterTypeForNavigation<CategoryDetailPage>();
                Container.RegisterTypeForNavigation<ContentDetailPage>();
                // RegisterType adds these pages to the container without a navigation name. They
                // can be resolved by type, but this registration does not make them reachable by a
                // navigation URI.
                Container.RegisterType<NoNetworkPage>();
                Container.RegisterType<SubscriptionPage>();
                Container.RegisterType<AndroidPopUpSubscriptionPage>();
                Container.RegisterType<AndroidPopUpSubscriptionWifiPage>();
                Container.RegisterType<WifiAuthPage>();
                Container.RegisterType<DeactivateSubscriptionPage>();
                Container.RegisterType<CustomPopUpPage>();

                Container.RegisterTypeForNavigation<WelcomePage>();
                Container.RegisterTypeForNavigation<HomePrevPage>();
                Container.RegisterTypeForNavigation<CreateProfilePage>();
                Container.RegisterTypeForNavigation<LoginPage>();
                Container.RegisterTypeForNavigation<PinRegisterationPage>();
                Container.RegisterTypeForNavigation<CreateSiblingProfilePage>();
                Container.RegisterTypeForNavigation<SetTimeLimitPage>();
                Container.RegisterTypeForNavigation<WhoAreYouProfilePage>();
                Container.RegisterTypeForNavigation<TutorialPage>();
                Container.RegisterTypeForNavigation<MediaPlayerPage>();
                Container.RegisterTypeForNavigation<ProfileUsagePage>();
                Container.RegisterTypeForNavigation<ExtendedSplashPage>();
                Container.RegisterTypeForNavigation<ProfileManagePage>();
                Container.RegisterTypeForNavigation<WebViewerPage>();
                Container.RegisterTypeForNavigation<SleepPage>();
                Container.RegisterTypeForNavigation<SearchPage>();
                Container.RegisterTypeForNavigation<DisclaimerPage>();
                Container.RegisterTypeForNavigation<TutorialPrePage>();
                Container.RegisterTypeForNavigation<NotificationPage>();
                Container.RegisterTypeForNavigation<InAppSubscriptionPage>();
                Container.RegisterTypeForNavigation<InAppPurchaseDetailPage>();
                Container.RegisterTypeForNavigation<TermsAndConditionsPage>();
                Container.RegisterTypeForNavigation<PrivacyPage>();                
            }
            else
            {
                ApplicationContext.DeviceType = ApplicationContext.DeviceStyle.Mobile;
                Container.RegisterTypeForNavigation<TIMNavigationPage>();
                Container.RegisterTypeForNavigation<ExtendedSplashMobilePage>();
                Container.RegisterTypeForNavigation<HomePrevMobilePage>();
                Container.RegisterTypeForNavigation<CreateProfileMobilePage>();
                Container.RegisterTypeForNavigation<CreateSiblingProfileMobilePage>();
                Container.RegisterTypeForNavigation<SetTimeLimitMobilePage>();
                Container.RegisterTypeForNavigation<WelcomeMobilePage>();
                Container.RegisterTypeForNavigation<WhoAreYouProfileMobilePage>();
                Container.RegisterTypeForNavigation<TutorialMobilePage>();
                Container.RegisterTypeForNavigation<ContentDetailMobilePage>();
                Container.RegisterTypeForNavigation<SleepMobilePage>();
                Container.RegisterTypeForNavigation<MediaPlayerMobilePage>();
                Container.RegisterTypeForNavigation<DisclaimerMobilePage>();

                Container.RegisterType<SubscriptionMobilePage>();
                Container.RegisterType<DeactivateSubscriptionMobilePage>();
                Container.RegisterType<WifiAuthMobilePage>();
                Container.RegisterType<CustomPopUpMobilePage>();
                Container.RegisterType<ParentalControlMobilePage>();
                Container.RegisterType<AndroidPopUpSubscriptionMobilePage>();
                Container.RegisterType<AndroidPopUpSubscriptionWifiMobilePage>();

                Container.RegisterTypeForNavigation<LoginMobilePage>();
                Container.RegisterTypeForNavigation<ProfileManageMobilePage>();
                Container.RegisterTypeForNavigation<PinRegisterationMobilePage>();
                Container.RegisterTypeForNavigation<ProfileUsageMobilePage>();
                // WebViewerPage is registered under the same name in both branches, and OnSleep
                // and OnResume test for this type.
                Container.RegisterTypeForNavigation<WebViewerPage>();
                Container.RegisterTypeForNavigation<CategoryDetailMobilePage>();
                Container.RegisterTypeForNavigation<SearchMobilePage>();
                Container.RegisterTypeForNavigation<TutorialPreMobilePage>();
                Container.RegisterTypeForNavigation<NotificationMobilePage>();
                Container.RegisterTypeForNavigation<InAppSubscriptionMobilePage>();
                Container.RegisterTypeForNavigation<InAppPurchaseDetailMobilePage>();
                Container.RegisterTypeForNavigation<TermsAndConditionsMobilePage>();
                Container.RegisterTypeForNavigation<PrivacyMobilePage>();                
            }
            // Order matters here: the API instance must be registered before the UsageTracking
            // line resolves it, otherwise that Resolve would not return this object.
            Container.RegisterInstance<ITelecomVASAPI>(new TelecomVASAPI(new CustomLoginCredentials()));
            Container.RegisterInstance<ISleepUtil>(new SleepUtil());
            // UsageTracking receives the same TelecomVASAPI object registered above, so tracking
            // and the _service property work through one API instance.
            Container.RegisterInstance<Utilities.IUsageTracking>(new UsageTracking(Container.Resolve<ITelecomVASAPI>()));
        }

        protected override void OnStart()
        {

        }

        protected override void OnSleep()
        {
            // Paired with OnResume: the sleep utility is stopped on every sleep and started on
            // every resume.
            _utilService.Stop();
            // The last entry of the main page's navigation stack is the page on top. Only a
            // WebViewerPage, or a subclass, on top triggers the usage post.
            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count - 1] is WebViewerPage)
            {
                _utilTracking.PostTotalUsage();
            }
        }

        protected override void OnResume()
        {
            _utilService.Start();
            // Uses the same top-of-stack test as OnSleep, so tracking is restarted only when the
            // web viewer is on top on return.
            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count - 1] is WebViewerPage)
            {
                _utilTracking.InitializeStartTime();
            }
        }

        /// <summary>
        /// Re-define directories/Namespaces to search for Views and ViewModels
        /// </summary>
        protected override void ConfigureViewModelLocator()
        {
            // Keeps Prism's base locator setup and then replaces only the type resolver.
            base.ConfigureViewModelLocator();

            // Maps a view type name to its view model. For example,
            // EvriNia.Views.HomePrevMobilePage becomes EvriNia.ViewModels.HomePrevPageViewModel
            // in the same assembly.
            ViewModelLocationProvider.SetDefaultViewTypeToViewModelTypeResolver((viewType) =>
            {
                var viewName = viewType.FullName;
                // Removes every "Mobile" anywhere in the full name, namespace included, so
                // LoginMobilePage and LoginPage resolve to the same view model.
                viewName = viewName.Replace("Mobile", "");
                viewName = viewName.Replace(".Views.", ".ViewModels.");
                viewName = viewName.Replace(".ControlsMVVM.", ".ViewModels.");
                var viewAssemblyName = viewType.GetTypeInfo().Assembly.FullName;
                // For example, a name ending in View such as HeaderView gets Model and becomes
                // HeaderViewModel, while LoginPage gets ViewModel and becomes LoginPageViewModel.
                var suffix = viewName.EndsWith("View") ? "Model" : "ViewModel";
                // Builds an assembly-qualified name so Type.GetType searches the view's own
                // assembly. InvariantCulture keeps the result independent of the device culture.
                var viewModelName = string.Format(CultureInfo.InvariantCulture, "{0}{1}, {2}", viewName, suffix, viewAssemblyName);
                // Type.GetType(string) returns null rather than throwing when no such type exists,
                // so a view with no matching view model yields null.
                return Type.GetType(viewModelName);
            });
        }
    }
}
