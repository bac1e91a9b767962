using StructureMap;
using StructureMap.Configuration.DSL;

namespace Nortebex.Syllabus.DependencyResolution
{
    //instance of a class that will act as a global registry
    public class GlobalRegistry : Registry
    {
        /// <summary>
        /// Left empty; it is still discovered by the registry scan.
        /// </summary>
        public GlobalRegistry()
        {
        }
    }
}
