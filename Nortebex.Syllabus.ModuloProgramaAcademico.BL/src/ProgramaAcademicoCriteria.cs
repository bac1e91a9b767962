/*
 * Criteria carrying a NivelAcademicoId and a ModalidadId, both marked required. Because the
 * constructor is private, it can only be created through NewProgramaAcademicoCriteria, which goes
 * through DataPortal.Create.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Security;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    public class ProgramaAcademicoCriteria : SyCriteriaBase<ProgramaAcademicoCriteria>
    {
        #region Propiedades
        
		/// <summary>
		/// Both ids are plain ints, so an unset value reads as 0, not null.
		/// </summary>
		private static PropertyInfo<int> NivelAcademicoIdProperty = RegisterProperty<int>(c => c.NivelAcademicoId);
		[Requerido]
		public int NivelAcademicoId
		{
			get { return GetProperty(NivelAcademicoIdProperty); }
			set { SetProperty(NivelAcademicoIdProperty, value); }
		}
        
		private static PropertyInfo<int> ModalidadIdProperty = RegisterProperty<int>(c => c.ModalidadId);
		[Requerido]
		public int ModalidadId
		{
			get { return GetProperty(ModalidadIdProperty); }
			set { SetProperty(ModalidadIdProperty, value); }
		}
        
        #endregion

        #region factory methods

        public static ProgramaAcademicoCriteria NewProgramaAcademicoCriteria()
        {
            return DataPortal.Create<ProgramaAcademicoCriteria>();
        }

        private ProgramaAcademicoCriteria()
        { /* require use of factory methods */ }
		
        #endregion
    }
}
