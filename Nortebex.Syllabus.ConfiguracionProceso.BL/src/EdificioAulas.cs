/*
 * Editable list of EdificioAula children belonging to one building, created empty or fetched by
 * the building's Id.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;
using Csla.Validation;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=EdificioAulas;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioAulas : SyEditableChildListBase<EdificioAulas, EdificioAula>
    {
        #region Factory methods

        public static EdificioAulas NewEdificioAulas()
        {
            // CreateChild starts an empty child list.
            return DataPortal.CreateChild<EdificioAulas>();
        }

        public static EdificioAulas GetEdificioAulas(Edificio padre)
        {
            // Reads padre.Id before fetching, so padre must not be null.
            return DataPortal.Fetch<EdificioAulas>(new SingleCriteria<EdificioAulas, int>(padre.Id));
        }

        private EdificioAulas()
        { /* Require use of factory methods */ }
        #endregion
    }
}
