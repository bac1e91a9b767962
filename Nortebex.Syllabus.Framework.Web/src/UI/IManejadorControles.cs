using Ext.Net;
using System;

using System.Web.UI.WebControls;
using System.Web.UI;
using Nortebex.Syllabus.Infrastructure;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Enables Ext.NET controls according to the current permission for an action on a resource.
    /// The resource is given either as a name or as a business type.
    /// </summary>
    public interface IManejadorControles
    {
        /// <summary>
        /// Habilita el Control solo si existe el permisol para acceder al recurso de acuerdo al objeto de la Business Logic.
        /// El componente se muestra deshabilitado.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="accion"></param>
        void Habilitar(Component control, IAction accion, Type tipo);

        void Habilitar(Component control, IAction accion, string resource);

        void Habilitar(MenuCommand control, IAction accion, string resource);
        void Habilitar(MenuCommand control, IAction accion, Type tipo);
        void Habilitar(GridCommand control, IAction accion, Type tipo);

        /// <summary>
        /// The grid overloads take no action.
        /// </summary>
        void Habilitar(GridPanel control, Type tipo);
        void Habilitar(GridPanel control, string resource);
    }
}
