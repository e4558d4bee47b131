namespace EvriNia.ViewModels.Common
{
    /// <summary>
    /// Image URLs of the content server asked for at a given size, with the same query the app
    /// already appends to background images ("?width=1080").
    /// </summary>
    public static class BackendUtility
    {
        /// <summary>
        /// A 200 x 200 request gives "...?width=200&amp;height=200".
        /// </summary>
        public static string GetResizeURL(string url, int w, int h)
        {
            return url + "?width=" + w + "&height=" + h;
        }

        public static string GetResizeURLHeight(this string url, int h)
        {
            return url + "?height=" + h;
        }
    }
}
