/*
 * Contract for a platform call given the home page's content tile view models whose images it
 * disposes.
 */
using EvriNia.ViewModels;
using System.Collections.Generic;

namespace EvriNia.IDependencyServices
{
	public interface IDisposeImages
	{
        void DisposeHomePageImages(List<ContentTileViewModel> listItems);
	}
}
