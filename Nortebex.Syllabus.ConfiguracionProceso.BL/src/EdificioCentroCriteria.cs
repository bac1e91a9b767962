/*
 * Filter used by EdificioLookup, holding a university center Id and a building name. Neither
 * property has a validation attribute, so any combination, including 0 and null, is accepted.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class EdificioCentroCriteria : SyCriteriaBase<EdificioCentroCriteria>
    {
        private static PropertyInfo<int> CentroUniversitarioIdProperty = RegisterProperty<int>(p => p.CentroUniversitarioId);
        public int CentroUniversitarioId
        {
            get { return GetProperty(CentroUniversitarioIdProperty); }
            set { SetProperty(CentroUniversitarioIdProperty, value); }
        }

        private static PropertyInfo<String> NombreEdificioProperty = RegisterProperty<String>(p => p.NombreEdificio);
        public String NombreEdificio
        {
            get { return GetProperty(NombreEdificioProperty); }
            set { SetProperty(NombreEdificioProperty, value); }
        }

        #region factory
        public static EdificioCentroCriteria NewEdificioCentroCriteria()
        {
            // Created through the data portal like the other criteria classes.
            return DataPortal.Create<EdificioCentroCriteria>();
        }

        #endregion
    }
}
