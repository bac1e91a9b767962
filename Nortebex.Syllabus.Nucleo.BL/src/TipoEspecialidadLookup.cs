/*
 * Loads the catalog list for code "CARRERACOL" as a name/value lookup. The factory named in the
 * ObjectFactory attribute builds it, and the private constructor keeps callers on
 * GetTipoEspecialidadLookup.
 */
using System;
using Csla;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=TipoEspecialidadLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoEspecialidadLookup : SyCatalogoLookupBase<TipoEspecialidadLookup>
    {
        public static TipoEspecialidadLookup GetTipoEspecialidadLookup()
        {
            // Passes true as the second LookupCriteria argument, like DiscapacidadLookup and
            // ParametroTipoDatoLookup.
            return DataPortal.Fetch<TipoEspecialidadLookup>(new LookupCriteria<TipoEspecialidadLookup>("CARRERACOL", true));
        }

        #region Serializacion
        #region ctr

        private TipoEspecialidadLookup() { /* solo se creea la instancia por el metodo fabrica*/ }


        #endregion

        #endregion
    }

}
