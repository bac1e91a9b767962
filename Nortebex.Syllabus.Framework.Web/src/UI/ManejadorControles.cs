using System;
using CommonServiceLocator;
using Ext.Net;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Habilita los controles según <see cref="IAuthorization"/>: un control queda deshabilitado
    /// cuando el usuario actual no tiene el permiso para la acción sobre el recurso o el tipo.
    /// Las grillas se verifican con la acción de lectura.
    /// </summary>
    public class ManejadorControles : IManejadorControles
    {
        private static IAuthorization Autorizacion
        {
            get { return ServiceLocator.Current.GetInstance<IAuthorization>(); }
        }

        public void Habilitar(Component control, IAction accion, Type tipo)
        {
            control.Disabled = !Autorizacion.Authorize(accion, tipo);
        }

        public void Habilitar(Component control, IAction accion, string resource)
        {
            control.Disabled = !Autorizacion.Authorize(accion, resource);
        }

        public void Habilitar(MenuCommand control, IAction accion, string resource)
        {
            control.Disabled = !Autorizacion.Authorize(accion, resource);
        }

        public void Habilitar(MenuCommand control, IAction accion, Type tipo)
        {
            control.Disabled = !Autorizacion.Authorize(accion, tipo);
        }

        public void Habilitar(GridCommand control, IAction accion, Type tipo)
        {
            control.Disabled = !Autorizacion.Authorize(accion, tipo);
        }

        public void Habilitar(GridPanel control, Type tipo)
        {
            control.Disabled = !Autorizacion.Authorize(ActionRead.Instance, tipo);
        }

        public void Habilitar(GridPanel control, string resource)
        {
            control.Disabled = !Autorizacion.Authorize(ActionRead.Instance, resource);
        }
    }
}
