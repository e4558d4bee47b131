// Stand-in for Prism.Common (Prism.Forms 6.2): page helpers of the navigation service.
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        /// <summary>
        /// The page that holds a view: the view itself when it is a page, else its nearest page
        /// ancestor; null when it is in no page (yet).
        /// </summary>
        public static Page GetPage(BindableObject view)
        {
            var element = view as Element;
            while (element != null && !(element is Page))
                element = element.Parent;
            return (Page)element;
        }

        /// <summary>
        /// The page shown on top: the last modal page, else the current page of a NavigationPage.
        /// </summary>
        public static Page GetCurrentPage(Page page)
        {
            if (page == null)
                return null;
            var modalStack = page.Navigation.ModalStack;
            if (modalStack.Count > 0 && modalStack[modalStack.Count - 1] != page)
                return GetCurrentPage(modalStack[modalStack.Count - 1]);
            if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                return navigationPage.CurrentPage;
            return page;
        }

        public static void OnNavigatedFrom(Page page, NavigationParameters parameters)
        {
            (page as INavigationAware)?.OnNavigatedFrom(parameters);
            (page.BindingContext as INavigationAware)?.OnNavigatedFrom(parameters);
        }

        public static void OnNavigatedTo(Page page, NavigationParameters parameters)
        {
            (page as INavigationAware)?.OnNavigatedTo(parameters);
            (page.BindingContext as INavigationAware)?.OnNavigatedTo(parameters);
        }
    }
}
