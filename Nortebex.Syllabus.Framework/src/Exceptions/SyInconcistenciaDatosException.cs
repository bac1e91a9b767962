/*
 * Exception that forwards a technical message and a separate user-facing message straight to
 * SyException.
 */
namespace Nortebex.Syllabus.Framework.Exceptions
{
    public class SyInconcistenciaDatosException : SyException
    {
        public SyInconcistenciaDatosException(string mensaje, string mensajeAmigable)
            : base(mensaje, mensajeAmigable)
        {

        }

    }
}
