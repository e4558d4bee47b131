/*
 * A plain holder for one settable list of Content items, named searchMobileResults.
 */
namespace EvriNia.ViewModels
{
    using Prism.Commands;
    using Prism.Navigation;
    using PubSubEvents;
    using System.Collections.Generic;
    using EvriNia.DAL;
    using EvriNia.DAL.Models;
    using Xfx;

    /// <summary>
    /// The list stays null until something assigns it, because nothing here creates it.
    /// </summary>
    public class SearchMobileJsonValues
    {
        /// <summary>
        /// Gets or sets the searchmobileResults
        /// </summary>
        public List<Content> searchMobileResults { get; set; }
    }
}
