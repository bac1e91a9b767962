/*
 * Loads the academic programs offered in a student's record, keyed by an integer parent id sent as
 * en_padre_id. LoadFields maps each row's program, level, modality and center ids and names onto
 * an info object.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ExpedienteProgramaAcademicoOfertadoDao : GenericDaoBase
	{
		public ExpedienteProgramaAcademicoOfertadoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("exp_");

			RegisterQuery<SingleCriteria<ExpedienteProgramaAcademicoOfertadoList, int>>("PKG_SGA_EXPEDIENTE_AUX.PRC_OBT_EST_EXP_PRA_OFE");
        }

		private void AddCriteriaParameters(SingleCriteria<ExpedienteProgramaAcademicoOfertadoList, int> criteria, IDbCommand comando)
        {
			_db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
		}

		private void LoadFields(SafeDataReader sdr, ExpedienteProgramaAcademicoOfertadoInfo obj)
        {
			// Each id passes through Convert.ToInt32 on the raw value, so a numeric column of any
			// width is accepted, but a DBNull value throws InvalidCastException.
			obj.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
			// The student id comes from ent_id_edt. None of the columns read here use the exp_
			// prefix set in the constructor.
			obj.EstudianteId = Convert.ToInt32(sdr.GetValue("ent_id_edt"));
			obj.ProgramaAcademicoNombre = sdr.GetString("pra_nombre");
			obj.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
			obj.NivelAcademicoNombre = sdr.GetString("nac_nombre");
			obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
			obj.ModalidadNombre = sdr.GetString("mod_nombre");
			obj.CentroId = Convert.ToInt32(sdr.GetValue("cen_id"));
			obj.CentroNombre = sdr.GetString("cen_nombre");
		}


    }
}
