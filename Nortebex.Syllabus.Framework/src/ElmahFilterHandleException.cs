/*
 * Passes the original exception to ElmahExtension.LogToElmah and returns result without modifying
 * it.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ElmahFilterHandleException:IFilterHandleException
    {
        public HandleExceptionResult HandleException(System.Exception originalException, HandleExceptionResult result)
        {
            ElmahExtension.LogToElmah(originalException);
            return result;
        }
    }
}
