/*
 * Answers authorization questions in two ways. For object types it maps the CSLA action kind
 * (create, delete, read or update) to the matching AuthorizationRules check. For named resources
 * it takes the user from the current SyPrincipal and resolves the resource to a functionality
 * through IServicioFuncionalidad. It then gathers the permissions for that functionality and
 * action letter, from either the active role or the user. Access is granted only when at least one
 * permission matches and none of the matches is denied, and each step is logged.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Framework;
    using Framework.Core;

    using CommonServiceLocator;

    using Csla.Security;

    using Nortebex.Syllabus.Infrastructure.Logging;

    #endregion

    public class SyAuthorization : IAuthorization
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(SyAuthorization));

        #region IAuthorization Members

        /// <summary>
        /// El autorizeRead se debe ejecutar antes de ejecutar el proceso de lectura del objeto
        /// </summary>        
        public bool Authorize(IAction action, Type tipo)
        {
            // Compares exact runtime types, so a subclass of one of these action classes matches
            // none of the branches and ends in the ArgumentOutOfRangeException below.
            if (action.GetType() == typeof(ActionCreate))
            {
                return AuthorizationRules.CanCreateObject(tipo);
            }
            if (action.GetType() == typeof(ActionDelete))
            {
                return AuthorizationRules.CanDeleteObject(tipo);
            }

            if (action.GetType() == typeof(ActionRead))
            {
                return AuthorizationRules.CanGetObject(tipo);
            }

            if (action.GetType() == typeof(ActionUpdate))
            {
                return AuthorizationRules.CanEditObject(tipo);
            }

            throw new ArgumentOutOfRangeException(action.ToString());
        }

        /// <summary>
        /// El autorizar se le llama siempre
        /// </summary>
        public bool Authorize(IAction action, string resource)
        {

            // Any other principal, including an unauthenticated one, is refused with a warning
            // rather than an exception.
            SyPrincipal syPrincipal = Csla.ApplicationContext.User as SyPrincipal;
            if (syPrincipal == null)
            {
                log.Warn("ApplicationContext.User no es del tipo SyPrincipal, no se puede obtener el UsuarioInfo ");
                return false;
            }
            SyIdentity identity = syPrincipal.Identity as SyIdentity;
            
            return Authorize(identity.Usuario,action, resource);
        }

        /// <summary>
        /// El autorizar se le llama siempre
        /// </summary>
        public bool Authorize(UsuarioInfo usuarioInfo, IAction action, string resource)
        {
            log.InfoFormat("Verificar permiso {0} en el resurso {1} para el usuario [{2}-{3}]", action, resource, usuarioInfo.Id, usuarioInfo.Nombre);

            IServicioFuncionalidad service = ServiceLocator.Current.GetInstance<IServicioFuncionalidad>();
            IFuncionalidadInfo funcionalidad = service.GetFuncionalidadDesdeRecurso(resource);

            // A resource with no mapped functionality is denied, so unknown resources never pass.
            if (funcionalidad == null)
            {
                log.WarnFormat("El recurso {0} no tiene asociado una funcionalidad", resource);
                return false;
            }

            log.InfoFormat("Funcionalidad {0} relacionada  al recurso {1} para el usuario [{2}-{3}]", funcionalidad.Nombre, resource, usuarioInfo.Id, usuarioInfo.Nombre);

            IList<PermisoInfo> permisos = new List<PermisoInfo>();

            // PERMISOS_ROL_ACTIVO picks where permissions come from. True means the role currently
            // selected in the application; with none chosen yet, and when false, the permissions
            // attached to the user.
            bool permisosRolActivo = ParametroInfo.GetParametro<bool>("PERMISOS_ROL_ACTIVO");
            PermisoList listaPermisos;

            if (permisosRolActivo && ServiceLocator.Current.GetInstance<ISyllabusApplication>().GetCurrentRol() != null)
            {
                ISyllabusApplication syllabusApplication = ServiceLocator.Current.GetInstance<ISyllabusApplication>();
                listaPermisos = syllabusApplication.GetCurrentRol().PermisosRol;
            }
            else
            {
                listaPermisos = usuarioInfo.Permisos;
            }

            foreach (PermisoInfo permisoInfo in listaPermisos)
            {
                // A permission counts only when both its FuncionalidadId and its CodigoAccion
                // match; the action letter is compared as a string, so CodigoAccion must hold
                // exactly that character.
                if (permisoInfo.FuncionalidadId == funcionalidad.Id && permisoInfo.CodigoAccion == action.Letter.ToString())
                {
                    permisos.Add(permisoInfo);
                }
            }

            // Starts denied, so when no permission matches, access is refused.
            bool valor = false;

            if (permisos.Count > 0)
            {
                // Ordering by Autorizado puts false before true, so one denial among the matches
                // wins. Example: matches true, false, true sort to false, true, true and the
                // result is false; matches true, true give true.
                valor = permisos.OrderBy(x => x.Autorizado).First().Autorizado;
            }

            log.InfoFormat("Resultado de la verificacion del permiso {0} en el recurso {1}, para el usuario [{2}-{3}] : {4}", action, resource, usuarioInfo.Id, usuarioInfo.Nombre, valor);

            return valor;


        }

        #endregion
    }
}
