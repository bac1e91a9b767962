using System.Configuration;
using System.Globalization;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Infrastructure.Security
{
    /// <summary>
    /// Arma los datos de auditoría que acompañan cada grabación. La sesión y el usuario salen de la
    /// identidad del principal actual (<see cref="IInicioSesionUsuarioInfo"/>); cuando la hay, el
    /// sistema y el rol salen de <see cref="ISyllabusApplication"/> y la funcionalidad de la que
    /// tiene a la clase de la entidad entre sus recursos. Sin sesión solo van la cultura y el canal,
    /// con la sesión en -1.
    /// </summary>
    public class SyAudit : IAudit
    {
        public IParamAudit GenerateParam(IEditableEntity entity)
        {
            Guard.AgainstArgumentNull(entity, "entity");
            var parametro = new SyParamAudit
            {
                SessionId = -1,
                SessionCurrentCulture = CultureInfo.CurrentCulture.Name,
                Channel = ConfigurationManager.AppSettings[ConstantesFramework.CANAL_APLICACION]
            };

            var principal = global::Csla.ApplicationContext.User;
            var inicioSesion = principal == null ? null : principal.Identity as IInicioSesionUsuarioInfo;
            if (inicioSesion == null)
            {
                return parametro;
            }

            parametro.SessionId = inicioSesion.SesionId;
            if (inicioSesion.Usuario != null)
            {
                parametro.UserId = inicioSesion.Usuario.Id;
                parametro.UserCurrentLogin = inicioSesion.Usuario.Login;
                parametro.UserCurrentName = inicioSesion.Usuario.Nombre;
            }

            var aplicacion = ServiceLocator.Current.GetInstance<ISyllabusApplication>();
            parametro.NameSystem = aplicacion.GetNombre();
            UsuarioRolInfo rol = aplicacion.GetCurrentRol();
            if (rol != null)
            {
                parametro.RolId = rol.RolId;
                parametro.NameRolAuthenticated = rol.Nombre;
            }

            IFuncionalidadInfo funcionalidad = ServiceLocator.Current.GetInstance<IServicioFuncionalidad>().GetFuncionalidadDesdeRecurso(entity.GetType().Name);
            if (funcionalidad != null)
            {
                parametro.FunctionalityId = funcionalidad.Id;
                parametro.FunctionalityNombre = funcionalidad.Nombre;
                parametro.FunctionalityCode = funcionalidad.Codigo;
                parametro.FunctionalityModule = funcionalidad.Modulo;
            }
            return parametro;
        }

        /// <summary>
        /// Datos de auditoría de una grabación.
        /// </summary>
        private class SyParamAudit : IParamAudit
        {
            public int SessionId { get; set; }
            public string SessionCurrentCulture { get; set; }
            public string NameSystem { get; set; }
            public int UserId { get; set; }
            public string UserCurrentLogin { get; set; }
            public string UserCurrentName { get; set; }
            public int RolId { get; set; }
            public string NameRolAuthenticated { get; set; }
            public int FunctionalityId { get; set; }
            public string FunctionalityNombre { get; set; }
            public string FunctionalityCode { get; set; }
            public string FunctionalityModule { get; set; }
            public string Channel { get; set; }
        }
    }
}
