/*
 * Wraps a single EnteId integer so it can be passed as one object.
 */
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class DelegadoButtonSaveArgs
    {
        public int EnteId { get; set; }
    }
}
