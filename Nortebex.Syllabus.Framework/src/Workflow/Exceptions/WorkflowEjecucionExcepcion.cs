/*
 * Exception for workflow execution errors that carries the workflow instance and the stack trace
 * of the exception it wraps. StackTrace puts that captured trace ahead of its own, and
 * GetObjectData together with the protected constructor carries both values across serialization
 * under the same keys.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Nortebex.Syllabus.Framework.Workflow.Exceptions
{
    /// <summary>
    /// Excepción que se genera cuando ocurrió un error en la ejecución del workflow
    /// </summary>
    [Serializable]
    public class WorkflowEjecucionExcepcion : Exception
    {
        /// <summary>
        /// Copied from the wrapped exception when wrapping; empty with the message-only constructor
        /// and null with the parameterless one.
        /// </summary>
        private string _innerStackTrace;
        private object _instanciaWorkflow;
        private Exception _excepcionOrigal;

        public object InstanciaWorkflow
        {
            get { return _instanciaWorkflow; }
            private set { _instanciaWorkflow = value; }
        }

        public Exception ExcepcionOriginal
        {
            get {
                // Looks two levels down, returning the wrapped exception's own inner exception, so
                // it assumes that chain exists.
                return InnerException.InnerException;
            }                        
        }

        public WorkflowEjecucionExcepcion()
        {
        }

        public WorkflowEjecucionExcepcion(string message, object instanciaWorkflow)
            : base(message)
        {
            _innerStackTrace = string.Empty;
            InstanciaWorkflow = instanciaWorkflow;
        }

        public WorkflowEjecucionExcepcion(string message, Exception ex, object instanciaWorkflow)
            : base(message, ex)
        {
            // ex must not be null here, since its StackTrace is read directly.
            _innerStackTrace = ex.StackTrace;
            InstanciaWorkflow = instanciaWorkflow;
        }

        protected WorkflowEjecucionExcepcion(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Keys must match the strings written in GetObjectData, or deserialization cannot find
            // the values.
            InstanciaWorkflow = (object)info.GetValue("InstanciaWorkflow", typeof(object));
            _innerStackTrace = info.GetString("_innerStackTrace");
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("InstanciaWorkflow", InstanciaWorkflow);
            info.AddValue("_innerStackTrace", _innerStackTrace);
        }
        
        public override string StackTrace
        {
            get
            {
                // With a captured trace T and an own trace B, the result is T, a newline, then B;
                // a null part formats as empty text.
                return string.Format("{0}{1}{2}", _innerStackTrace, Environment.NewLine, base.StackTrace);
            }
        }
    }
}
