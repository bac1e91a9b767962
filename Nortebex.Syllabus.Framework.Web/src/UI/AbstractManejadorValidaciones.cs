/*
 * Base for an Ext.Net control, identified by a Guid, that builds validations from a type,
 * optionally under a name prefix.
 */
using System;
using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    public abstract class AbstractManejadorValidaciones : XControl
    {
        public abstract Guid IdentificadorManejador { get; }

        public abstract void GenerarValidaciones(Type tipoObjeto);
        public abstract void GenerarValidaciones(Type tipoObjeto, String prefijo);
    }

}
