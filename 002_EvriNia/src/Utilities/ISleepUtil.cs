/*
 * Contract with start and stop calls and an async load that returns an int for the active profile.
 */
using System.Threading.Tasks;

namespace EvriNia.Utilities
{
    public interface ISleepUtil
    {
        Task<int> LoadActiveProfile();

        void Start();

        void Stop();
    }
}
