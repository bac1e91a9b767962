/*
 * Adds lookups by code or by Guid to a read-only ItemInfo list; each lookup scans the items
 * linearly.
 */
using System;
using System.Linq;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public class SyCatalogoLookupBase<T> : SyLookupBase<T>, ICatalogoLookup
       where T : SyCatalogoLookupBase<T>
    {
        public ItemInfo ObtenerItem(string codigo)
        {
            foreach (var item in this)
            {
                if (item.Codigo == codigo) return item;
            }
            return null;
        }

        /// <summary>
        /// Unlike ObtenerItem, a missing code throws instead of returning null; the first matching
        /// item wins.
        /// </summary>
        public int ObtenerItemId(string codigo)
        {
            foreach (var item in this)
            {
                if (item.Codigo == codigo) return item.Id;
            }
            throw new Exception(string.Format("Codigo de item no existe : {0}", codigo)); 
        }

        public ItemInfo ObtenerItem(Guid guid)
        {
            // SingleOrDefault returns null when nothing matches and throws when two items share
            // the Guid.
            return this.SingleOrDefault(item => item.Guid.Equals(guid));
        }
    }

}
