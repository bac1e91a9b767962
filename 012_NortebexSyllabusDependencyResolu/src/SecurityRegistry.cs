using StructureMap;

using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Infrastructure.Security;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.DependencyResolution
{
  public class SecurityRegistry : Registry
  {
    public SecurityRegistry ()
    {
      // Authorization, access and audit services are shared singletons, so their implementations
      // must tolerate concurrent requests.
      For<IAuthorization>().Singleton().Use<SyAuthorization>();
      For<IAccessAuthorizer>().Singleton().Use<SyAccessAuthorizer>();
      For<IAudit>().Singleton().Use<SyAudit>();
      // Not a singleton, unlike the services above.
      For<IServicioFuncionalidad>().Use<ServicioFuncionalidad>();
    }
  }
}
