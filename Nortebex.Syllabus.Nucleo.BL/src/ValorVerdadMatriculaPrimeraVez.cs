using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Class <c>ValorVerdadMatriculaPrimeraVez</c> implementa la entidad 
    /// hija del modelo - reglas del negocio
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=ValorVerdadMatriculaPrimeraVez;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ValorVerdadMatriculaPrimeraVez : SyCatalogoLookupBase<ValorVerdadMatriculaPrimeraVez>
    {
        #region Factory Methods
        /// <summary>
        /// Factory method. Loads a <see cref="ValorVerdadMatriculaPrimeraVez"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ValorVerdadMatriculaPrimeraVez"/> collection.</returns>
        public static ValorVerdadMatriculaPrimeraVez Get()
        {
            // Fetched from the catalog on every call with code "APLICAPRIMMAT"; the result is not
            // cached.
            return DataPortal.Fetch<ValorVerdadMatriculaPrimeraVez>(new LookupCriteria<ValorVerdadMatriculaPrimeraVez>("APLICAPRIMMAT", false));
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        private ValorVerdadMatriculaPrimeraVez()
        { /* Require use of factory methods */ }
    }
}
