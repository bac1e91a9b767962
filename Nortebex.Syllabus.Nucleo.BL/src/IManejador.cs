/*
 * Chain-of-responsibility handlers for identification checks: each handler answers for the
 * identification types it knows and otherwise forwards the same arguments to the successor set
 * through setSuccessor, so the chain must be linked before the first HandleRequest.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para validar la identificación segun los datos ingresados en TipoIdentificacion y Identificacion
    /// </summary>
    public abstract class IManejador
    {
        protected IManejador successor = null;

        public abstract ManejadorvalidacionResponse HandleRequest(string tipo, string identificacion);

        public void setSuccessor(IManejador successor)
        {
            this.successor = successor;
        }

    }
    public class ManejadorIdentificacionExcepciones : IManejador
    {
        public override ManejadorvalidacionResponse HandleRequest(string tipo, string identificacion)
        {
            var response = new ManejadorvalidacionResponse();
            if(tipo=="EXC")
            {
                response.resulado = true;
                return response;
            }
            if (successor != null)
            {
                return successor.HandleRequest(tipo, identificacion);
            }
            // Reached only at the end of the chain: the type is reported as unsupported.
            response.mensaje = Recursos.BL.Mensajes.TipoIdentificacionNoSoportada;
            return response;
        }
    }

}
