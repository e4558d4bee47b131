namespace EvriNia.Controls
{
    /// <summary>
    /// Vertical cover flow of the episode images (phone): the tablet cover flow's items and selected
    /// page, drawn by its own renderer.
    /// </summary>
    public class CoverflowMobile : Coverflow
    {
    }
}
