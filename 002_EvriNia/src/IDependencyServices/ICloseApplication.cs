namespace EvriNia.IDependencyServices
{
    /// <summary>
    /// Platform hook that ends the app process.
    /// </summary>
    public interface ICloseApplication
    {
        /// <summary>
        /// Closes the application.
        /// </summary>
        void CloseApplication();
    }
}
