using System.Linq;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// CuentaSistema: reglas escritas a mano que completan la clase generada.
    /// </summary>
    public partial class CuentaSistema
    {
        /// <summary>
        /// Nunca rompe: deja en Estado el nombre del item del catálogo de estados de cuenta
        /// (ESTADOCUENTA) que corresponde a EstadoId.
        /// </summary>
        private static bool SetCodigoNombre<T>(T target, RuleArgs e) where T : CuentaSistema
        {
            if (target.EstadoId > 0)
            {
                ItemInfo estado = CuentaSistemaEstadoLookup.GetCuentaSistemaEstadoLookup().FirstOrDefault(x => x.Id == target.EstadoId);
                target.Estado = estado == null ? null : estado.Nombre;
            }
            return true;
        }
    }
}
