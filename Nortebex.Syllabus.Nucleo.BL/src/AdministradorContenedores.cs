using System;

using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Servicio que encapsula métodos del administrador de contenedores.
    /// </summary>
    public class AdministradorContenedores
    {
        /// <summary>
        /// Obtiene el nombre de contenedor.
        /// </summary>
        /// <param name="contenedor"></param>
        /// <param name="nombreSubContenedor"></param>
        /// <returns></returns>
        /// <exception cref="Exception">Lanza una excepción cuando el nombre del subcontenedor
        /// es vacio.</exception>
        public static string ObtenerNombreContenedor(EnumeracionContenedores contenedor, string nombreSubContenedor)
        {
            // Null and empty names throw, but a name made only of spaces passes.
            if (string.IsNullOrEmpty(nombreSubContenedor))
            {
                throw new Exception(Mensajes.SubcontenedorNombreRequerido);
            }
            // The enum member name is joined with a single backslash. For example, a member
            // Documentos and the name Actas give Documentos\Actas.
            return string.Format("{0}\\{1}", contenedor.ToString(), nombreSubContenedor);
        }
    }
}
