// Stand-in for Xamarin.Forms.Platform.Android's FormsApplicationActivity and its platform (not served): the
// activity that runs a Xamarin.Forms Application. LoadApplication makes the app the current one and shows
// its main page; the activity's lifecycle starts, sleeps and resumes it; back goes to the page on top.
// The platform keeps the pages on screen laid out at the screen's size, sends them Appearing and
// Disappearing as they come and go, shows DisplayAlert as an Android alert dialog, loads what a web view
// is given (drawing nothing), and gives each control of the app's own the renderer the app registers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        enum LifecycleState { Uninitialized, OnCreate, OnStart, OnResume, OnPause, OnStop, OnRestart, OnDestroy }

        Application application;
        Platform platform;
        LifecycleState previousState, currentState;

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.Current = application;
            platform = new Platform(this, application);
        }

        public override void OnBackPressed()
        {
            if (platform != null && platform.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StateChanged(LifecycleState.OnCreate);
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateChanged(LifecycleState.OnStart);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            StateChanged(LifecycleState.OnRestart);
        }

        protected override void OnResume()
        {
            base.OnResume();
            StateChanged(LifecycleState.OnResume);
        }

        protected override void OnPause()
        {
            base.OnPause();
            StateChanged(LifecycleState.OnPause);
        }

        protected override void OnStop()
        {
            base.OnStop();
            StateChanged(LifecycleState.OnStop);
        }

        protected override void OnDestroy()
        {
            platform?.Dispose();
            base.OnDestroy();
            StateChanged(LifecycleState.OnDestroy);
        }

        void StateChanged(LifecycleState state)
        {
            previousState = currentState;
            currentState = state;
            if (application == null)
                return;
            if (previousState == LifecycleState.OnCreate && currentState == LifecycleState.OnStart)
                application.SendStart();
            else if (previousState == LifecycleState.OnStop && currentState == LifecycleState.OnRestart)
                application.SendResume();
            else if (previousState == LifecycleState.OnPause && currentState == LifecycleState.OnStop)
                application.SendSleep();
        }
    }

    public sealed class Platform : Java.Lang.Object, MessageQueue.IIdleHandler
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        readonly Activity activity;
        readonly Application application;
        List<Page> shown = new List<Page>();
        Size shownSize;
        bool disposed;

        internal Platform(Activity activity, Application application)
        {
            this.activity = activity;
            this.application = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);
            application.DescendantAdded += OnDescendantAdded;
            Looper.MainLooper.Queue.AddIdleHandler(this);
            Update();
        }

        /// <summary>The page on top (a modal page, or the main page) handles back first.</summary>
        public bool SendBackButtonPressed()
        {
            var modals = application.MainPage?.Navigation.ModalStack;
            var root = modals != null && modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;
            return root?.SendBackButtonPressed() ?? false;
        }

        public bool QueueIdle()
        {
            if (!disposed)
                Update();
            return !disposed;
        }

        protected override void Dispose(bool disposing)
        {
            disposed = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            application.DescendantAdded -= OnDescendantAdded;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The pages on screen, from the root (the top modal page or the main page) to the page
        /// showing inside it.
        /// </summary>
        internal static List<Page> Showing(Application application)
        {
            var pages = new List<Page>();
            var modals = application.MainPage?.Navigation.ModalStack;
            var page = modals != null && modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;
            while (page != null)
            {
                pages.Add(page);
                page = page is FlyoutPage flyout ? flyout.Detail : (page as IPageContainer<Page>)?.CurrentPage;
            }
            return pages;
        }

        void Update()
        {
            var metrics = activity.Resources.DisplayMetrics;
            var size = new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
            var showing = Showing(application);
            foreach (var page in showing)
                Render(page);
            if (size == shownSize && showing.SequenceEqual(shown))
                return;
            if (size != shownSize)
                Device.Info.CurrentOrientation = size.Width > size.Height ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
            foreach (var page in Enumerable.Reverse(shown).Except(showing))
                page.SendDisappearing();
            shown = showing;
            shownSize = size;
            foreach (var page in showing)
                page.Layout(new Rectangle(Point.Zero, size));
            foreach (var page in showing)
                page.SendAppearing();
        }

        static readonly System.Reflection.PropertyInfo isPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);

        /// <summary>
        /// Every element on screen has its (native) renderer, which tells Xamarin.Forms that the
        /// platform is there for it: a page's alerts, for one, wait for that.
        /// </summary>
        void Render(Element element)
        {
            if (element is VisualElement visual && !(bool)isPlatformEnabled.GetValue(visual))
                isPlatformEnabled.SetValue(visual, true);
            if (element is WebView web && web.Source != null && (!loadedSources.TryGetValue(web, out var loaded) || loaded != web.Source))
                Load(web);
            CreateRenderer(element);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Render(child);
        }

        /// <summary>
        /// A control comes with its page (pushed, or made the main page) and gets its renderer
        /// then, before the page's navigation goes on, as on Android.
        /// </summary>
        void OnDescendantAdded(object sender, ElementEventArgs e) => CreateRenderer(e.Element);

        void CreateRenderer(Element element)
        {
            if (element is View control && DrawnByItsRenderer(control) && !renderers.TryGetValue(control, out _))
                renderers.Add(control, CreateRendererWithContext(control, activity));
        }

        /// <summary>The renderer the platform made for the element, while the element lives.</summary>
        public static IVisualElementRenderer GetRenderer(VisualElement element) => renderers.TryGetValue(element, out var renderer) ? renderer : null;

        /// <summary>
        /// The renderer the app registers for the element, made with the context (or, lacking such
        /// a constructor, the Forms context) and given the element, inside two layouts as a view of a
        /// page sits on Android.
        /// </summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, global::Android.Content.Context context)
        {
            var type = Registrar.Registered.GetHandlerTypeForObject(element);
            var renderer = (IVisualElementRenderer)(type.GetConstructor(new[] { typeof(global::Android.Content.Context) }) != null
                ? Activator.CreateInstance(type, context) : Activator.CreateInstance(type));
            var layout = new global::Android.Widget.FrameLayout(context);
            new global::Android.Widget.FrameLayout(context).AddView(layout);
            layout.AddView(renderer.View);
            renderer.SetElement(element);
            return renderer;
        }

        /// <summary>
        /// A control of the app's own that Xamarin.Forms has nothing to draw with (a View, not one of
        /// its controls or layouts) and that has a registered renderer, but for the player's: their
        /// native libraries' Java side is not on this device.
        /// </summary>
        static bool DrawnByItsRenderer(View control)
        {
            var forms = control.GetType();
            while (forms.Assembly != typeof(View).Assembly)
                forms = forms.BaseType;
            return forms == typeof(View) && !(control.GetType().Name is "SecurePlayer" or "MediaSliderControl")
                && Registrar.Registered.GetHandlerTypeForObject(control) != null;
        }

        static readonly HttpClient http = new HttpClient();
        readonly ConditionalWeakTable<WebView, WebViewSource> loadedSources = new ConditionalWeakTable<WebView, WebViewSource>();

        /// <summary>
        /// A web view loads its page (there is nothing to draw it with here) and tells the app,
        /// as the Android WebView does, that it is navigating and then that it has navigated.
        /// </summary>
        async void Load(WebView web)
        {
            var source = web.Source;
            loadedSources.AddOrUpdate(web, source);
            var url = (source as UrlWebViewSource)?.Url ?? (source as HtmlWebViewSource)?.BaseUrl ?? "about:blank";
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, url);
            web.SendNavigating(navigating);
            if (navigating.Cancel)
                return;
            var result = WebNavigationResult.Success;
            if (source is UrlWebViewSource)
            {
                try
                {
                    using (var response = await http.GetAsync(url))
                        result = response.IsSuccessStatusCode ? WebNavigationResult.Success : WebNavigationResult.Failure;
                }
                catch (Exception)
                {
                    result = WebNavigationResult.Failure;
                }
            }
            web.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, result));
        }

        void OnAlert(Page sender, AlertArguments arguments)
        {
            if (sender.FindApplication() != application)
                return;
            var builder = new AlertDialog.Builder(activity).SetTitle(arguments.Title).SetMessage(arguments.Message);
            if (arguments.Accept != null)
                builder.SetPositiveButton(arguments.Accept, (s, e) => arguments.SetResult(true));
            builder.SetNegativeButton(arguments.Cancel, (s, e) => arguments.SetResult(false));
            var dialog = builder.Create();
            dialog.CancelEvent += (s, e) => arguments.SetResult(false);
            dialog.Show();
        }
    }

    static class ElementExtensions
    {
        public static Application FindApplication(this Element element)
        {
            while (element != null && !(element is Application))
                element = element.RealParent;
            return (Application)element;
        }
    }
}
