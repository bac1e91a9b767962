using System;

namespace Nortebex.Syllabus.Framework.Workflow.Exceptions
{
    /// <summary>
    /// Excepción que se genera cuando ocurrió un error en el servicio del workflow
    /// </summary>
    [Serializable]
    public class ServicioWorkflowExcepcion : Exception
    {
        public ServicioWorkflowExcepcion()
        {
        }

        public ServicioWorkflowExcepcion(string message)
            : base(message)
        {
        }

        public ServicioWorkflowExcepcion(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ServicioWorkflowExcepcion(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
