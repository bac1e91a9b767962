/*
 * Plain result holder with a message, a numeric code and a TypeResult.
 */
using Elmah;
using System.Web;

namespace Nortebex.Syllabus.Framework
{
    public class HandleExceptionResult
    {
        public string Message { get; set; }
        public int Code { get; set; }
        public TypeResult TypeResult { get; set; }
    }
}
