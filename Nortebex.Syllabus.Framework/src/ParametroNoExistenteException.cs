/*
 * Exception whose Message returns FriendlyMessage instead of the technical text passed in. The
 * two-argument constructor fills the NoExisteParametro resource with the parameter name through
 * String.Format, while the parameterless one uses the resource as is.
 */
namespace Nortebex.Syllabus.Framework
{
    using System;

    [Serializable]
    public class ParametroNoExistenteException : SyException
    {
        public ParametroNoExistenteException(string message)
            : base(message, "")
        {
        }

        public ParametroNoExistenteException()
        {
            this.FriendlyMessage = Recursos.NoExisteParametro;
        }

        public ParametroNoExistenteException(string message, string nombreParametro)
            : base(message, "")
        {
            this.FriendlyMessage = String.Format(Recursos.NoExisteParametro, nombreParametro);
        }

        public string NombreParametro { get; private set; }

        public override string Message
        {
            get { return FriendlyMessage; }
        }
    }
}
