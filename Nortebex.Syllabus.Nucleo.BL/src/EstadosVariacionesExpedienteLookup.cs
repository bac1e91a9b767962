/*
 * Catalog lookup that Get fills by passing a fixed catalog code to the data portal, which sends
 * the fetch to the object factory named in the class attribute.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// La clase EstadosVariacionesExpedienteLookup representa los datos de un estado de expediente.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=EstadosVariacionesExpedienteLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadosVariacionesExpedienteLookup : SyCatalogoLookupBase<EstadosVariacionesExpedienteLookup>
    {
        public static EstadosVariacionesExpedienteLookup Get()
        {
            return DataPortal.Fetch<EstadosVariacionesExpedienteLookup>(new LookupCriteria<EstadosVariacionesExpedienteLookup>("ESTADOPROGEXP", false));
        }

        /// <summary>
        /// Private, so outside code can only obtain instances through Get and the data portal.
        /// </summary>
        private EstadosVariacionesExpedienteLookup() { }
    }
}
