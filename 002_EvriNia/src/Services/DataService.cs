/*
 * Holds an ITelecomVASAPI that Unity injects into the private property.
 */
using EvriNia.DAL;
using Unity;

namespace EvriNia.Services
{
    public class DataService
    {
        [Dependency]
        private ITelecomVASAPI _service { get; set; }
        public DataService()
        {
        }
    }
}
