/*
 * Link in a validation chain for identification documents: it answers requests whose type code is
 * "PAS" by running the passport validator. Any other type goes to the next handler in successor,
 * or is reported as unsupported when the chain ends here.
 */
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Responsable de manejar el Pasaporte.
    /// </summary>
    public class ManejadorPasaporte : IManejador
    {
        /// <summary>
        /// Validador Pasaporte
        /// </summary>
        private PasaporteAttribute _validarPasaporte;
        /// <summary>
        /// Validador Pasaporte
        /// </summary>
        public PasaporteAttribute ValidarPasaporte
        {
            get
            {
                // Creates the validator on first use and reuses it on later calls.
                if (_validarPasaporte == null)
                {
                    _validarPasaporte = new PasaporteAttribute();
                }
                return _validarPasaporte;
            }
        }

        /// <summary>
        /// Maneja la solicitud para pasaporte
        /// </summary>
        public override ManejadorvalidacionResponse HandleRequest(string tipo, string identificacion)
        {
            var response = new ManejadorvalidacionResponse();
            if (tipo == "PAS")
            {
                // Null or empty input fails without calling the validator.
                response.resulado = !string.IsNullOrEmpty(identificacion) ? ValidarPasaporte.IsValid(identificacion) : false;
                if (!response.resulado)
                    response.mensaje = "Pasaporte no valido";

                return response;
            }
            else if (successor != null)
            {
                return successor.HandleRequest(tipo, identificacion);
            }
            // End of chain: only the message is set here, and resulado is left as the response was
            // built.
            response.mensaje = Mensajes.TipoIdentificacionNoSoportada;
            return response;
        }
    }
}
