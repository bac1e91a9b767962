/*
 * Returned by CombinacionAmbitos.Setter for a Parametrizacion, holding the updated object, a
 * message and an added flag.
 */
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class EventGuardarArgument
    {
        public Parametrizacion actividad { get; set; }
        public string Mensaje { get; set; }
        public bool Agregado { get; set; }
    }
}
