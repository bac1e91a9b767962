using System;
using System.ComponentModel.DataAnnotations;
using Csla.Data;
using Csla.Validation;
using Csla.Server;
using Csla.Serialization;
using System.Xml.Serialization;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Es el cat&#225;logo que contiene los estados de activaci&#243;n del servicio
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstadoActivacionServicioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadoActivacionServicioLookup : SyCatalogoLookupBase<EstadoActivacionServicioLookup>
    {
        /// <summary>
        /// Obtener todos una lista de los estados de activacion
        /// </summary>
        public static EstadoActivacionServicioLookup Get()
        {
            // "ESTADOACTSERV" is the catalog code in the database; the second argument differs
            // between lookups, and changing either alters which rows are loaded.
            return Csla.DataPortal.Fetch<EstadoActivacionServicioLookup>(new LookupCriteria<EstadoActivacionServicioLookup>("ESTADOACTSERV", true));
        }
        /// <summary>
        /// Obtener por un codigo especifico
        /// </summary>
        public ItemInfo Get(string codigo)
        {
            // The search is linear over the loaded items and returns the first whose code matches
            // exactly, with a case-sensitive ordinal comparison.
            foreach (ItemInfo item in this)
            {
                if (item.Codigo == codigo)
                {
                    return item;
                }
            }
            // A missing code throws instead of returning null, so callers never need a null check
            // but must pass only codes that exist in the catalog.
            throw new IndexOutOfRangeException(String.Format("Item {0} no existe en el catalogo {1}", codigo, "ESTADOACTSERV"));
        }
        private EstadoActivacionServicioLookup()
        {
        }
    }
}
