/*
 * Read-only catalog lookup fetched through the data portal by the catalog code NUMEROMAT, with the
 * false argument passed unchanged to LookupCriteria. The private constructor leaves
 * GetNumerosMatricula as the only way to obtain one.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;

    using Framework.Csla.Base;

    [Serializable()]
    [Csla.Server.ObjectFactory("Object=NumerosMatriculaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NumerosMatriculaLookup : SyCatalogoLookupBase<NumerosMatriculaLookup>
    {
        public static NumerosMatriculaLookup GetNumerosMatricula()
        {
            return DataPortal.Fetch<NumerosMatriculaLookup>(
                new LookupCriteria<NumerosMatriculaLookup>("NUMEROMAT", false));

        }

        private NumerosMatriculaLookup()
        {
        }
    }

}
