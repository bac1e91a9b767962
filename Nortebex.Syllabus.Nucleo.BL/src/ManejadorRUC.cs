/*
 * Chain-of-responsibility handler for type code "RUC": it checks the value with the lazily created
 * RUC validator and forwards every other type to successor, so the order in which handlers are
 * linked decides which one sees a request first.
 */
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Respobsable de manejar el RUC.
    /// </summary>
    public class ManejadorRUC : IManejador
    {
        /// <summary>
        /// Validador RUC
        /// </summary>
        private RucAttribute _validarRUC;
        /// <summary>
        /// Validador RUC
        /// </summary>
        public RucAttribute ValidarRUC
        {
            get
            {
                if (_validarRUC == null)
                {
                    _validarRUC = new RucAttribute();
                }
                return _validarRUC;
            }
        }

        /// <summary>
        /// Maneja la solicitud para RUC
        /// </summary>
        public override ManejadorvalidacionResponse HandleRequest(string tipo, string identificacion)
        {
            var response = new ManejadorvalidacionResponse();
            // Exact, case-sensitive match, so "ruc" falls through to the successor.
            if (tipo == "RUC")
            {
                // A null or empty identification is rejected before the validator runs, and any
                // failure gets the RUC error message.
                response.resulado = !string.IsNullOrEmpty(identificacion) ? ValidarRUC.IsValid(identificacion) : false;
                if (!response.resulado)
                    response.mensaje = Mensajes.RUCNoValido;

                return response;
            }
            else if (successor != null)
            {
                return successor.HandleRequest(tipo, identificacion);
            }
            response.mensaje = Mensajes.TipoIdentificacionNoSoportada;
            return response;
        }
    }
}
