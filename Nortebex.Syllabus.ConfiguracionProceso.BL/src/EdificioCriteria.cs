/*
 * Search filter for buildings, passed to EdificioList.Get, by name, university center, site type
 * and building number. That method rejects criteria with broken rules, so the attributes here
 * decide which searches can run.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class EdificioCriteria : SyCriteriaBase<EdificioCriteria>
    {
        private static PropertyInfo<String> NombreProperty = RegisterProperty<String>(p => p.Nombre);
        /// <summary>
        /// NombreEntidad applies to Nombre, but without Requerido, so an empty name does not break
        /// a rule.
        /// </summary>
        [NombreEntidad]
        public String Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        private static PropertyInfo<int> CentroUniversitarioIdProperty = RegisterProperty<int>(p => p.CentroUniversitarioId);
        public int CentroUniversitarioId
        {
            get { return GetProperty(CentroUniversitarioIdProperty); }
            set { SetProperty(CentroUniversitarioIdProperty, value); }
        }

        /// <summary>
        /// Only TipoSede carries Requerido and IdentificadorEnteroValido, so EdificioList.Get
        /// throws ArgumentException until this value satisfies both rules.
        /// </summary>
        private static PropertyInfo<int> TipoSedeProperty = RegisterProperty<int>(p => p.TipoSede);
        [Requerido]
        [IdentificadorEnteroValido]
        public int TipoSede
        {
            get { return GetProperty(TipoSedeProperty); }
            set { SetProperty(TipoSedeProperty, value); }
        }

        private static PropertyInfo<int> NumeroEdificioProperty = RegisterProperty<int>(p => p.NumeroEdificio);
        /// <summary>
        /// CentroUniversitarioId and NumeroEdificio have no rules, so 0 is accepted.
        /// </summary>
        public int NumeroEdificio
        {
            get { return GetProperty(NumeroEdificioProperty); }
            set { SetProperty(NumeroEdificioProperty, value); }
        }

        #region factory
        public static EdificioCriteria New()
        {
            return DataPortal.Create<EdificioCriteria>();
        }

        #endregion
    }
}
