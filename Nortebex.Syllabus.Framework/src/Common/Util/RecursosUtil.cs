using System;
using System.Reflection;

namespace Nortebex.Syllabus.Framework.Common.Util
{
    public static class RecursosUtil
    {
        /// <summary>
        /// Obtiene el texto de un recurso por el nombre de su propiedad estática en la clase de
        /// recursos indicada.
        /// </summary>
        /// <param name="tipoRecurso">Clase de recursos (designer de un .resx)</param>
        /// <param name="nombreRecurso">Nombre del recurso</param>
        public static string ObtenerRecurso(Type tipoRecurso, string nombreRecurso)
        {
            var propiedad = tipoRecurso.GetProperty(nombreRecurso, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            if (propiedad == null)
            {
                throw new ArgumentException(string.Format("El recurso '{0}' no existe en '{1}'.", nombreRecurso, tipoRecurso.FullName), "nombreRecurso");
            }
            return (string)propiedad.GetValue(null, null);
        }
    }
}
