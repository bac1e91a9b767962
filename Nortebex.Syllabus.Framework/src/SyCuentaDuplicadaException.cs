/*
 * Exception that ApplyFriendlyMessageIFilterHandleException reports as an Error with its
 * FriendlyMessage.
 */
namespace Nortebex.Syllabus.Framework
{
    public class SyCuentaDuplicadaException : SyException
    {
        public SyCuentaDuplicadaException(string mensaje,string mensajeAmigable)
            :base(mensaje, mensajeAmigable)
        {
                
        }
    }
}
