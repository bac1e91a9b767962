/*
 * Exception whose Message is fixed to the NoExisteParametrizacion resource, while FriendlyMessage
 * can append an activity name after a space.
 */
namespace Nortebex.Syllabus.Framework
{
    using System;

    [Serializable]
    public class ParametrizacionNoExistenteException : SyException
    {
        public ParametrizacionNoExistenteException(string message)
            : base(message, Recursos.NoExisteParametrizacion)
        {
        }

        public ParametrizacionNoExistenteException(string message,string actividad)
            : base(message, Recursos.NoExisteParametrizacion)
        {
            this.Actividad = actividad;
            this.FriendlyMessage = Recursos.NoExisteParametrizacion + " " + Actividad;
        }

        public string Actividad { get; private set; }

        public ParametrizacionNoExistenteException()
        {
            // Actividad is still null here, and string concatenation treats null as empty, so
            // FriendlyMessage becomes the resource text followed by a trailing space.
            this.FriendlyMessage = Recursos.NoExisteParametrizacion + " " + Actividad;
        }

        public override string Message
        {
            get { return Recursos.NoExisteParametrizacion; }
        }
    }
}
