/*
 * Lists the academic programs of an operating unit as uppercased names on generic items. The
 * unit's integer id is sent as en_uop_id.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ProgramaAcademicoUnidadAcademicaDao : GenericDaoBase
    {
        public ProgramaAcademicoUnidadAcademicaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pra_");
            // This criteria type is the same one AddCriteriaParameters below takes, so the unit id
            // is supplied for this procedure.
            RegisterQuery<SingleCriteria<ProgramaAcademicoUnidadAcademicaLookup, int>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PRA_X_UOP");
        }

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("pra_nombre").ToUpper();
        }

        protected void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoUnidadAcademicaLookup, int> criteria, IDbCommand command)
        {
            _db.AddParameterWithValue(command, "en_uop_id", criteria.Value);
        }
    }
}
