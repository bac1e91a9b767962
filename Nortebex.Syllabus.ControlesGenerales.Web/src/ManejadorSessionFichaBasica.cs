/*
 * Stores and reads values in the ASP.NET session under keys scoped by a prefix given at
 * construction. Each key combines the prefix, the class name and one
 * ManejadorSessionFichaBasicaClave value. Reset clears every key of this prefix. Instances with
 * different prefixes therefore keep separate values in the same session. All methods need
 * HttpContext.Current and its Session, so they only work during a request that has session state.
 */
using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Core;
using System.Collections.Generic;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Web;
using Nortebex.Syllabus.Framework.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ManejadorSessionFichaBasica : ISessionManager
    {
        protected string _prefix = "";
        public ManejadorSessionFichaBasica(string prefijo)
        {
            this._prefix = prefijo;
        }
        /// <summary>
        /// Example: prefix "A" and an enum member named M give "A_ManejadorSessionFichaBasica_M".
        /// An undefined enum value would format as its number, but both callers reject such values
        /// first.
        /// </summary>
        private string GetSessionNameKeyFull(ManejadorSessionFichaBasicaClave clave)
        {
            return string.Format("{0}_{1}_{2}", this._prefix, typeof(ManejadorSessionFichaBasica).Name, clave);
        }
        public object GetSession(ManejadorSessionFichaBasicaClave clave)
        {
            string key = GetSessionNameKeyFull(clave);
            // Only defined enum members are accepted; any other value throws SessionException
            // instead of reading an arbitrary key.
            if (Enum.IsDefined(typeof(ManejadorSessionFichaBasicaClave), clave))
            {
                return HttpContext.Current.Session[key];
            }
            else
            {
                throw new SessionException();
            }
        }
        public void SetSession(ManejadorSessionFichaBasicaClave clave, object value)
        {
            if (Enum.IsDefined(typeof(ManejadorSessionFichaBasicaClave), clave))
            {
                string key = GetSessionNameKeyFull(clave);
                HttpContext.Current.Session[key] = value;
            }
            else
            {
                throw new SessionException();
            }
        }
        #region ISessionManager Members

        /// <summary>
        /// Walks every defined enum member and removes its key for this prefix only. Keys stored by
        /// instances with another prefix stay in the session.
        /// </summary>
        public void Reset()
        {
            string key;
            foreach (ManejadorSessionFichaBasicaClave clave in Enum.GetValues(typeof(ManejadorSessionFichaBasicaClave)))
            {
                key = GetSessionNameKeyFull(clave);
                HttpContext.Current.Session.Remove(key);
            }
        }

        #endregion
    }

}
