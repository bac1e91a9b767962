/*
 * Abstract Ext.Net XControl base; subclasses supply a Guid and implement AgregarRecursos.
 */
using System;
using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web
{
    public abstract class AbstractManejadorRecursos : XControl
    {
        public abstract Guid IdentificadorManejador { get; }

        /// <summary>
        /// Takes no arguments and returns nothing, so an implementation has effect only through
        /// side effects.
        /// </summary>
        public abstract void AgregarRecursos();
    }
}
