// Stand-in for Prism.Navigation (Prism.Forms 6.2): the navigation service the view models get for
// their own page, its parameters and the INavigationAware callbacks.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Common;
using Unity;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class NavigationParameters : Dictionary<string, object>
    {
    }

    public interface INavigationAware
    {
        void OnNavigatedFrom(NavigationParameters parameters);

        void OnNavigatedTo(NavigationParameters parameters);
    }

    public interface INavigationService
    {
        Task Navigate(string name, NavigationParameters parameters = null);

        Task GoBack(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
    }

    /// <summary>
    /// Navigates relative to the page that holds its view (the page on top while the view is in no
    /// page); without a view, it navigates for the application. Pages are created from the
    /// container by the name they were registered under.
    /// </summary>
    public class PageNavigationService : INavigationService
    {
        readonly IUnityContainer container;
        readonly BindableObject view;

        public PageNavigationService(IUnityContainer container, BindableObject view)
        {
            this.container = container;
            this.view = view;
        }

        /// <summary>
        /// "A/B" creates A and then B inside it. From a page, the first page is pushed onto that
        /// page's NavigationPage (modally when it has none); from the application, it becomes the
        /// main page.
        /// </summary>
        public async Task Navigate(string name, NavigationParameters parameters = null)
        {
            parameters = parameters ?? new NavigationParameters();
            var current = view == null ? null : PageUtilities.GetPage(view) ?? PageUtilities.GetCurrentPage(Application.Current.MainPage);
            var created = new List<Page>();
            Page previous = null;
            foreach (var segment in name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!container.IsRegistered(typeof(object), segment))
                    throw new InvalidOperationException("No page is registered for navigation under the name " + segment);
                var page = (Page)container.Resolve(typeof(object), segment);
                if (previous == null)
                {
                    var from = current ?? PageUtilities.GetCurrentPage(Application.Current.MainPage);
                    if (from != null)
                        PageUtilities.OnNavigatedFrom(from, parameters);
                    if (current == null)
                        Application.Current.MainPage = page;
                    else if (current.Parent is NavigationPage navigationPage)
                        await navigationPage.PushAsync(page);
                    else
                        await current.Navigation.PushModalAsync(page);
                }
                else if (previous is NavigationPage navigationPage)
                    await navigationPage.PushAsync(page);
                else
                    await previous.Navigation.PushModalAsync(page);
                created.Add(page);
                previous = page;
            }
            foreach (var page in created)
                PageUtilities.OnNavigatedTo(page, parameters);
        }

        /// <summary>
        /// Pops the page off its NavigationPage, or off the modal stack when it is the root of its
        /// NavigationPage, has none, or modal navigation is asked for. Does nothing when there is no
        /// page to go back to.
        /// </summary>
        public async Task GoBack(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            var page = (view == null ? null : PageUtilities.GetPage(view)) ?? PageUtilities.GetCurrentPage(Application.Current.MainPage);
            if (page == null)
                return;
            Page popped = null;
            if (useModalNavigation != true && page.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
                popped = await navigationPage.PopAsync(animated);
            else if (useModalNavigation != false && page.Navigation.ModalStack.Count > 0)
                popped = await page.Navigation.PopModalAsync(animated);
            if (popped == null)
                return;
            PageUtilities.OnNavigatedFrom(popped, parameters);
            PageUtilities.OnNavigatedTo(PageUtilities.GetCurrentPage(Application.Current.MainPage), parameters);
        }
    }
}
