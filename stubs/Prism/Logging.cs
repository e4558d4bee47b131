// Stand-in for Prism.Logging (Prism.Core 6.2): the logger the container supplies. The app only takes
// it as a constructor parameter and logs nothing through it.
namespace Prism.Logging
{
    public interface ILoggerFacade
    {
    }

    public class DebugLogger : ILoggerFacade
    {
    }
}
