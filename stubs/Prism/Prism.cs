// Stand-in for Prism.Core 6.2's root namespace (IActiveAware) and for Prism.Services, which the app
// imports without using anything from it (so it holds nothing public, above all no DependencyService,
// which would clash with Xamarin.Forms').
namespace Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }
    }
}

namespace Prism.Services
{
    static class NamespaceHolder
    {
    }
}
