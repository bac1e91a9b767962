/*
 * Replaces result.Message with the exception's full ToString() text, including type, message and
 * stack trace, and leaves TypeResult unchanged.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ApplyFullDetailsFilterHandleException:IFilterHandleException
    {
        public HandleExceptionResult HandleException(System.Exception originalException, HandleExceptionResult result)
        {
            result.Message = originalException.ToString();
            return result;
        }
    }
}
