// Stand-in for Microsoft.Azure.AppService.IAppServiceClient (package not served): the App Service client
// whose handler chain the TelecomVASAPI factories hand to the client's constructors.
using System.Net.Http;

namespace Microsoft.Azure.AppService
{
    public interface IAppServiceClient
    {
        DelegatingHandler CreateHandler(params DelegatingHandler[] handlers);
    }
}
