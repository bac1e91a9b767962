/*
 * Wraps a WF WorkflowInstance with a ManualResetEvent created unsignaled, so one thread can block
 * on WaitHandle until another calls DetenerEspera. Output parameters, an exception and a
 * suspension reason are stored alongside for the waiting thread to read.
 */
using System;
using System.Collections.Generic;
using System.Workflow.Runtime;
using System.Threading;

namespace Nortebex.Syllabus.Framework.Workflow.Handler
{
    [Serializable]
    public class ContenedorInstanciaWorkflow 
    {
        WorkflowInstance _instanciaFlujoTrabajo;
        ManualResetEvent _waitHandle = new ManualResetEvent(false);
        Dictionary<string,object> _parametrosSalida = new Dictionary<string, object>(); 
        public ContenedorInstanciaWorkflow(WorkflowInstance instance)
        {
            _instanciaFlujoTrabajo = instance;            
        }

        public Guid Id
        {
            get
            {
                // Gives Guid.Empty when the container was built with a null instance.
                if (_instanciaFlujoTrabajo != null)
                    return _instanciaFlujoTrabajo.InstanceId;
                return Guid.Empty;
            }            
        }

        public Dictionary<string, object> ParametrosSalida
        {
            get { return _parametrosSalida; }
            set { _parametrosSalida = value; }
        }

        public ManualResetEvent WaitHandle
        {
            get { return _waitHandle; }
            set { _waitHandle = value; }
        }

        public Exception Exception { get; set; }
        public string RazonSuspension { get; set; }
        public WorkflowInstance InstanciaFlujoTrabajo
        {
            get { return _instanciaFlujoTrabajo; }
         }

        public void DetenerEspera()
        {
            // Because the event resets manually, once set, all current and later waits return
            // immediately until something calls Reset.
            _waitHandle.Set();
        }
    }
}
