using StructureMap;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class FrameworkRegistry : Registry
    {
        public FrameworkRegistry()
        {
            // A new template engine is built on each request to the container.
            For<ITemplateEngine>().Use<RazorTemplateEngine>();
            ///singleton para que no se mantega en memoria es una factory
            For<IRepositoryTemplates>().Singleton().Use<FileRepositoryTemplates>();

        }
    }
}
