/*
 * Base for an Ext.Net control, identified by a Guid, that adds resources.
 */
using System;
using Ext.Net;

namespace Nortebex.Syllabus.Recursos.Web
{
    public abstract class AbstractManejadorRecursos : XControl
    {
        public abstract Guid IdentificadorManejador { get; }

        public abstract void AgregarRecursos();
    }

}
