using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Carries the building that EdificioAct.Ejecutar saves inside its transaction.
    /// </summary>
    public class EdificioParamAct : IActividadParametro
    {
        /// <summary>
        /// Edificio a guardar en la base de datos
        /// </summary>
        public Edificio edificio { get; set; }
    }
}
