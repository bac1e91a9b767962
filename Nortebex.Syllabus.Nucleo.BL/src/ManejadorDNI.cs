/*
 * One link in a chain of identity-document validators. It handles the type "DNI" with a lazily
 * built DniAttribute. It passes any other type to its successor, and with no successor it returns
 * a response carrying the unsupported-type message.
 */
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public class ManejadorDNI : IManejador
    {
        private DniAttribute _validarDNI;
        /// <summary>
        /// Builds the validator on first read and reuses it on later calls.
        /// </summary>
        public DniAttribute ValidarDNI
        {
            get
            {
                if (_validarDNI == null)
                {
                    _validarDNI = new DniAttribute();
                }
                return _validarDNI;
            }
        }

        public override ManejadorvalidacionResponse HandleRequest(string tipo, string identificacion)
        {
            ManejadorvalidacionResponse dto = new ManejadorvalidacionResponse();

            // Exact, case-sensitive match, so "dni" goes on to the successor.
            if (tipo == "DNI")
            {
                // A null or empty identification fails without calling IsValid. mensaje is set
                // only on failure, so a valid DNI returns whatever default mensaje has.
                dto.resulado = (!string.IsNullOrEmpty(identificacion)) ?  ValidarDNI.IsValid(identificacion):false;
                if (!dto.resulado)
                    dto.mensaje = "Dni no valido";

                return dto;
            }
 
            if (this.successor != null)
            {
                return successor.HandleRequest(tipo,identificacion);
            }

            // Reached only for a non-DNI type with no successor. resulado is not assigned on this
            // path.
            dto.mensaje = Mensajes.TipoIdentificacionNoSoportada;

            return dto;
        }
    }
}
