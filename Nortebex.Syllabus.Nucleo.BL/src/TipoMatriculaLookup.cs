/*
 * Loads the name-value list of the catalog with code "TIPOMATRIC" through the shared catalog
 * lookup base. The private constructor leaves GetTipoMatricula as the public entry point.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=TipoMatriculaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoMatriculaLookup : SyCatalogoLookupBase<TipoMatriculaLookup>
    {
        public static TipoMatriculaLookup GetTipoMatricula()
        {
            return DataPortal.Fetch<TipoMatriculaLookup>(new LookupCriteria<TipoMatriculaLookup>("TIPOMATRIC"));
        }

        private TipoMatriculaLookup() { }
    }
}
