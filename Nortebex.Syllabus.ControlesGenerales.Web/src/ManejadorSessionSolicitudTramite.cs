/*
 * Reads and writes values in the ASP.NET session under keys made from a fixed prefix and an enum
 * member name, so each member maps to one session slot. getSession and setSession throw
 * SessionException for values outside the enum, and Reset removes the slot of every member.
 */
using System;
using Nortebex.Syllabus.Framework.Exceptions;
using System.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ManejadorSessionSolicitudTramite : Framework.ISessionManager
    {
        public enum EnumerableSolicitudTramite
        {
            operacion, solicitudtramite, isBackFromNextPageDetalle

        };

        public static object getSession(EnumerableSolicitudTramite sessionSolicitudTramite)
        {
            // Example: solicitudtramite gives the key
            // ManejadorSessionSolicitudTramite_solicitudtramite.
            string nombreSession = string.Format("{0}_{1}", "ManejadorSessionSolicitudTramite", sessionSolicitudTramite.ToString());
            // An int cast to the enum that matches no member, such as 7, fails this check and
            // throws.
            if (Enum.IsDefined(typeof(EnumerableSolicitudTramite), sessionSolicitudTramite))
            {
                // HttpContext.Current must be set; a slot that was never written reads as null.
                return HttpContext.Current.Session[nombreSession];
            }
            else
            {
                throw new SessionException();
            }
        }

        public static void setSession(EnumerableSolicitudTramite sessionSolicitudTramite, Object value)
        {
            if (Enum.IsDefined(typeof(EnumerableSolicitudTramite), sessionSolicitudTramite))
            {
                string nombreSession = string.Format("{0}_{1}", "ManejadorSessionSolicitudTramite", sessionSolicitudTramite.ToString());
                HttpContext.Current.Session[nombreSession] = value;
            }
            else
            {
                throw new SessionException();
            }
        }

        public static void Reset()
        {
            // Removes every member's key, so Reset and getSession agree on the same names.
            foreach (EnumerableSolicitudTramite funcionalidad in Enum.GetValues(typeof(EnumerableSolicitudTramite)))
            {
                string nombreSession = string.Format("{0}_{1}", "ManejadorSessionSolicitudTramite", funcionalidad.ToString());
                HttpContext.Current.Session.Remove(nombreSession);
            }
        }
    }
}
