using System;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Lee un permiso con la forma "Recurso.Letra" (por ejemplo "Curso.C" o "Lista.aspx.O"), la
    /// misma que arma <see cref="Nortebex.Syllabus.Framework.Csla.Base.AplicarReglasAutorizacion"/>:
    /// el recurso es lo que precede al último punto y la letra es la de la acción.
    /// </summary>
    public static class SecurityRuleParser
    {
        public static SecurityRule Parser(string permiso)
        {
            Guard.AgainstNullOrEmptyString(permiso, "permiso");
            int punto = permiso.LastIndexOf('.');
            if (punto <= 0 || punto != permiso.Length - 2)
            {
                throw new ArgumentException(string.Format("El permiso {0} no tiene la forma Recurso.Letra", permiso), "permiso");
            }

            string recurso = permiso.Substring(0, punto);
            return new SecurityRule
            {
                Resource = recurso,
                Action = ObtenerAccion(permiso[punto + 1]),
                TypeResource = ObtenerTipoRecurso(recurso)
            };
        }

        private static IAction ObtenerAccion(char letra)
        {
            IAction[] acciones = { ActionCreate.Instance, ActionRead.Instance, ActionUpdate.Instance, ActionDelete.Instance, ActionExecute.Instance };
            foreach (IAction accion in acciones)
            {
                if (accion.Letter == letra)
                {
                    return accion;
                }
            }
            throw new ArgumentOutOfRangeException("letra", letra, "La letra no corresponde a ninguna acción");
        }

        /// <summary>
        /// Las páginas y controles se nombran con su archivo, los servicios con el suyo; lo demás es
        /// una clase.
        /// </summary>
        private static TypeResource ObtenerTipoRecurso(string recurso)
        {
            string extension = System.IO.Path.GetExtension(recurso).ToLowerInvariant();
            if (extension == ".aspx" || extension == ".ascx")
            {
                return TypeResource.Page;
            }
            if (extension == ".svc" || extension == ".asmx")
            {
                return TypeResource.Service;
            }
            return TypeResource.Class;
        }
    }
}
