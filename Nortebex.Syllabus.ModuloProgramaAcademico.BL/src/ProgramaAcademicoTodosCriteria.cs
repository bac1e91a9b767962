/*
 * Criteria with no properties of its own, so it carries nothing beyond its type. The constructor
 * is private, so it can only be created through New, which goes through DataPortal.Create.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Security;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
	public class ProgramaAcademicoTodosCriteria : SyCriteriaBase<ProgramaAcademicoTodosCriteria>
    {
        #region factory methods

        public static ProgramaAcademicoTodosCriteria New()
        {
            return DataPortal.Create<ProgramaAcademicoTodosCriteria>();
        }

        private ProgramaAcademicoTodosCriteria()
        { /* require use of factory methods */ }
		
        #endregion
    }
}
