/*
 * Workflow data-exchange service whose single RaiseError method passes an exception along.
 */
using System;
using System.Workflow.Activities;

namespace Nortebex.Syllabus.Framework.Workflow.Services
{
    [ExternalDataExchange]
    public interface IServicioManejoExcepciones
    {
        void RaiseError(Exception exception);
    }
}
