/*
 * Reads, writes and clears ASP.NET session entries, each stored under a key built from the
 * instance prefix, the class name and an enum key. Get and set throw SessionException for a value
 * outside the enum. Reset removes every defined key for this prefix only, leaving entries of other
 * prefixes in place.
 */
using System;
using System.Web;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Exceptions;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ManejadorSessionFichaPersonaSave : ISessionManager
    {
        #region Propiedades
        protected string _prefix = "";

        #endregion

        #region Constructores
        public ManejadorSessionFichaPersonaSave(string prefijo) {
            _prefix = prefijo; 
        }
        #endregion

        #region Metodos Privados
        private string GetSessionNameKeyFull(ManejadorSessionFichaPersonaSaveClave clave)
        {
            // With prefix "p1" and a key named K, the result is
            // "p1_ManejadorSessionFichaPersonaSave_K", so instances with different prefixes keep
            // separate entries.
            return String.Format("{0}_{1}_{2}", _prefix, typeof(ManejadorSessionFichaPersonaSave).Name, clave);
        }
        #endregion

        #region Metodos Públicos
        public object GetSession(ManejadorSessionFichaPersonaSaveClave clave)
        {
            string key = GetSessionNameKeyFull(clave);
            // A cast number that names no enum member is rejected here, even though its key was
            // already formatted from the number.
            if (Enum.IsDefined(typeof(ManejadorSessionFichaPersonaSaveClave), clave))
            {
                return HttpContext.Current.Session[key];
            }
            else
                throw new SessionException();
        }

        public void SetSession(ManejadorSessionFichaPersonaSaveClave clave, object value)
        {
            if (Enum.IsDefined(typeof(ManejadorSessionFichaPersonaSaveClave), clave))
            {
                String key = GetSessionNameKeyFull(clave);
                HttpContext.Current.Session[key] = value;
            }
            else
            {
                throw new SessionException();
            }
        }

        public void Reset()
        {
            foreach (ManejadorSessionFichaPersonaSaveClave claveSesion in Enum.GetValues(typeof(ManejadorSessionFichaPersonaSaveClave)))
            {
                string key = GetSessionNameKeyFull(claveSesion);
                HttpContext.Current.Session.Remove(key);
            }
        }
        #endregion
    }
}
