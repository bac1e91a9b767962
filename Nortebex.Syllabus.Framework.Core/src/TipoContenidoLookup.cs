/*
 * Lookup of content types fetched through the data portal and routed by ObjectFactory to a named
 * factory. GetKeyValue flattens the lookup into anonymous objects with Id and Nombre.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    [Serializable]
    [ObjectFactory("Object=TipoContenidoLookup;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class TipoContenidoLookup : SyLookupBase<TipoContenidoLookup>
    {
        private TipoContenidoLookup() { }

        public static TipoContenidoLookup Get() {
            return DataPortal.Fetch<TipoContenidoLookup>();
        }

        public static List<object> GetKeyValue() {
            List<object> l = new List<object>();

            TipoContenidoLookup tipoRecursoLookup = Get();

            // A null fetch yields an empty list instead of an exception.
            if (tipoRecursoLookup == null){
                return l;
            }

            foreach (ItemInfo ribo in tipoRecursoLookup)
	        {
                // The anonymous type has no name outside this method, so consumers can only read
                // Id and Nombre dynamically or by reflection.
                l.Add(new {Id = ribo.Id, Nombre = ribo.Nombre});
	        }

            return l;
        }
    }
}
