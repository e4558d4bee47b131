/*
 * Serves as the base for the app's view models: it wraps Prism navigation, tracks connectivity in
 * IsOffLine, and passes views to be shown as pop-ups through a static event. The application
 * context, tutorial navigation service, event aggregator and mobile service are static. They are
 * therefore shared by all view models and replaced by whichever instance was built last with the
 * two-argument constructor. That constructor creates the AppContext on first use, with an empty
 * profile list and a new Config.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using Xamarin.Forms;
using EvriNia.Services;
using System.Threading.Tasks;

namespace EvriNia.ViewModels
{
    public abstract class BaseViewModel : BindableBase, INavigationAware
    {
        public INavigationService _navigationService { get; set; }

        public static bool HasInternetAccess { get; private set; }

        public bool IsOffLine { get => isOffLine; set => SetProperty(ref isOffLine, value); }

        public static IADBMobileService ADBMobileService { get; private set; }

        public static ApplicationContext AppContext { get => appContext; set => appContext = value; }

        public static INavigationService TutorialNavigationService { get; set; }

        private bool isOffLine;

        public static IEventAggregator eventAggregator;

        private static ApplicationContext appContext;

        /// <summary>
        /// Platform names as Device.RuntimePlatform gives them.
        /// </summary>
        public enum DeviceOS
        {
            Android
        }

        public BaseViewModel(INavigationService navigationService, IEventAggregator eventAggregatorObject)
        {
            // Only the first such construction builds the context; later ones reuse it, while the
            // aggregator, tutorial navigation service and mobile service are overwritten every
            // time.
            if (AppContext == null)
            {
                AppContext = new ApplicationContext();
                appContext.Profiles = new List<Profile>();
                appContext.Configuration = new Config();
            }
            _navigationService = navigationService;
            eventAggregator = eventAggregatorObject;
            TutorialNavigationService = navigationService;
            ADBMobileService = DependencyService.Get<IADBMobileService>();
            IsOffLine = !ConnectionService.CheckConection() ? true : false;
        }

        /// <summary>
        /// This constructor and the parameterless one leave the static members as they are.
        /// </summary>
        public BaseViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            IsOffLine = !ConnectionService.CheckConection() ? true : false;
        }

        public BaseViewModel()
        { }

        public virtual void OnNavigatedFrom(NavigationParameters parameters)
        { }

        public virtual void OnNavigatedTo(NavigationParameters parameters)
        { }

        /// <summary>
        /// The parent area's door from the given page: the PIN login when the account has a PIN,
        /// otherwise the PIN's creation. Gives the page id of the door, for the change-page event.
        /// </summary>
        protected string NavigateToParentDoor(string previousPage)
        {
            // With Haspin true, this opens LOGIN_PAGE and returns LOGIN; with it false, it opens
            // PINREGISTRATION_PAGE and returns PINREGISTER.
            NavigateToPage(AppContext.Haspin ? Constants.LOGIN_PAGE : Constants.PINREGISTRATION_PAGE, new NavigationParameters
            {
                { Constants.PREVIOUSPAGE, previousPage }
            });
            return AppContext.Haspin ? Constants.LOGIN : Constants.PINREGISTER;
        }

        public void NavigateToPage(string page, NavigationParameters parameter = null)
        {
            _navigationService.Navigate(page, parameter);
        }

        /// <summary>
        /// When offline, it sets IsOffLine, waits five seconds and checks again with no retry
        /// limit, so the action runs once a check succeeds.
        /// </summary>
        public async Task CheckConnection(Action actionToExecute)
        {
            if (ConnectionService.CheckConection())
            {
                IsOffLine = false;
                actionToExecute();
            }
            else
            {
                IsOffLine = true;
                await Task.Delay(5000);
                // The retry is awaited, so the returned task completes only once the action has
                // run.
                await CheckConnection(actionToExecute);
            }
        }

        public static event ShowPopupDelegate ShowPopUpEvent;

        public delegate void ShowPopupDelegate(View view);

        protected void InjectView(View view)
        {
            // Does nothing when no handler is subscribed; ShowPopUpEventPopulate tells callers
            // whether one is.
            ShowPopUpEvent?.Invoke(view);
        }

        public bool ShowPopUpEventPopulate()
        {
            return ShowPopUpEvent != null;
        }
    }
}
