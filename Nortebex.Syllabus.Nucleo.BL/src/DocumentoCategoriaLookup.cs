/*
 * Loads the catalog of attachment categories through the data portal, using a fixed catalog code
 * and a false flag; the factory named in the attribute performs the fetch.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Cat&#225;logo con los tipos de categor&#237;as de archivos adjuntos
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=DocumentoCategoriaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class DocumentoCategoriaLookup : SyCatalogoLookupBase<DocumentoCategoriaLookup>
    {
        public static DocumentoCategoriaLookup GetDocumentoCategoriaLookup()
        {
            return Csla.DataPortal.Fetch<DocumentoCategoriaLookup>(new LookupCriteria<DocumentoCategoriaLookup>("CATEGDOCUM", false));
        }
        /// <summary>
        /// Being private, the constructor leaves GetDocumentoCategoriaLookup as the entry point for
        /// outside callers.
        /// </summary>
        private DocumentoCategoriaLookup()
        {
        }
    }
}
