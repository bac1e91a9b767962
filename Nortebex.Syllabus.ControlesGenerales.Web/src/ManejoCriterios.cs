using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ManejoCriterios
    {
        /// <summary>
        /// True solo para Configurados: el criterio filtra los componentes con configuraciones.
        /// </summary>
        public static bool GetRecurso(Configuraciones configuracion)
        {
            return configuracion == Configuraciones.Configurados;
        }

        /// <summary>
        /// Los recursos tienen un solo título para la búsqueda de componentes educativos, sea cual
        /// sea la configuración.
        /// </summary>
        public static string GetTitulo(Configuraciones configuracion)
        {
            return Titulos.ComponentesEducativos;
        }
    }
}
