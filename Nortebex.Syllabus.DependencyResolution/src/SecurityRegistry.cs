using StructureMap;

using Nortebex.Syllabus.Autenticacion;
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
      // The access rules that the sign-in checks, appended once when the authorizer is created.
      For<IAccessAuthorizer>().Singleton().Use<SyAccessAuthorizer>().OnCreation("reglas de acceso", a =>
      {
        a.AppendAccessRule(new CuentaInactivaAccessRule { Name = "CuentaInactiva", Priority = 1 });
        a.AppendAccessRule(new UniqueSessionAccessRule { Name = "SesionUnica", Priority = 2 });
      });
      // The sign-in stand-in (stubs/Nortebex.Syllabus.Autenticacion) checks the passwords.
      For<IAuthentication>().Singleton().Use<AutenticacionArchivo>();
      For<IAudit>().Singleton().Use<SyAudit>();
      // Not a singleton, unlike the services above.
      For<IServicioFuncionalidad>().Use<ServicioFuncionalidad>();
    }
  }
}
