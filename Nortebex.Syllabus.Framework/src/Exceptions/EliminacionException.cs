/*
 * Exception whose Message and friendly text both come from one Recursos entry; a message passed in
 * goes only to the base constructor alongside it.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class EliminacionException : SyException
    {
        public override string Message
        {
            get { return Recursos.NoEliminarDatosUtilizadosOtroProceso; }
        }
        public EliminacionException(string message)
            : base(message, Recursos.NoEliminarDatosUtilizadosOtroProceso)
        {
        }

        public EliminacionException()
        {
            FriendlyMessage = Recursos.NoEliminarDatosUtilizadosOtroProceso;
        }
    }
}
