/*
 * Exception whose constructors both set FriendlyMessage to the SessionExpirada resource, which the
 * friendly-message filter shows as an Error.
 */
namespace Nortebex.Syllabus.Framework
{
    public class SyNullSessionException : SyException
    {
        public SyNullSessionException(string message)
            : base(message, Recursos.SessionExpirada)
        {
        }

        private string _nombreClave;

        public SyNullSessionException()
        {
            this.FriendlyMessage = Recursos.SessionExpirada;
        }
    }
}
