/*
 * Logs an exception to ELMAH. Inside a web request it raises the error through the current
 * context; otherwise it writes straight to the default error log under the name Syllabus.
 */
using Elmah;
using System;
using System.Web;

namespace Nortebex.Syllabus.Framework
{
    public static class ElmahExtension
    {
        public static void LogToElmah(Exception ex)
        {
            if (HttpContext.Current != null)
                ErrorSignal.FromCurrentContext()
                    .Raise(ex);
            else
            {
                var appName = "Syllabus";
                var log = ErrorLog.GetDefault(null);
                log.ApplicationName = appName;
                log.Log(new Elmah.Error(ex));
            }
        }   
    }
}
