using System;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using System.ComponentModel.DataAnnotations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Manejador de validaciones de identificaci&#243;n
    /// Tipo de validaci&#243;n de c&#233;dula
    /// </summary>
    public class ManejadorCedula: IManejador
    {
        private CedulaAttribute _validarCedula;

        /// <summary>
        /// Construye una nueva validacion de la cedula
        /// </summary>
        public CedulaAttribute ValidarCedula
        {
            get
            {
                if (_validarCedula == null)
                {
                    _validarCedula = new CedulaAttribute();
                }
                return _validarCedula;
            }
        }

        /// <summary>
        /// Validar validacion cedula
        /// </summary>        
        public override ManejadorvalidacionResponse HandleRequest(string tipo, string identificacion)
        {
            // When the type is not supported and there is no successor, resulado keeps its default
            // and only the message is set.
            ManejadorvalidacionResponse response = new ManejadorvalidacionResponse();
            // Only the exact upper-case "CED" is handled here; every other type is passed along
            // the chain of successors.
            if (tipo == "CED")
            {
                // A null or empty number is rejected without calling the attribute.
                response.resulado = !String.IsNullOrEmpty(identificacion) ? ValidarCedula.IsValid(identificacion) : false;
                if (!response.resulado)
                {
                    response.mensaje = Nortebex.Syllabus.Recursos.BL.Mensajes.CedulaNoValida;
                }
                return response;
            }
            else
            {
                //caso tipo de validacion incorrecta se ordena al siguiente
                if (successor != null)
                {
                    // The successor's response is returned unchanged, so this handler adds nothing
                    // to it.
                    return successor.HandleRequest(tipo, identificacion);
                }
                else
                {
                    // caso el tipo de verificacion no es soportada por el framework se manda mensaje de error.
                    response.mensaje = Nortebex.Syllabus.Recursos.BL.Mensajes.TipoIdentificacionNoSoportada;
                    return response;
                }
            }
        }
    }
}
