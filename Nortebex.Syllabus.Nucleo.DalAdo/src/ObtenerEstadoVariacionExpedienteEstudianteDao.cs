/*
 * Asks a record procedure for the state of a student's record against a curricular-structure
 * variation. It sends the variation id and entity id and reads back an integer output, which
 * LoadFields stores unchanged on the command object rather than reducing it to a boolean.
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
    public class ObtenerEstadoVariacionExpedienteEstudianteDao : GenericDaoBase
	{
		public ObtenerEstadoVariacionExpedienteEstudianteDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("..._");

			RegisterQuery<ObtenerEstadoVariacionExpedienteEstudianteCmd>("PKG_SGA_EXPEDIENTE.PRC_VRF_EST_VAR_EXP_EST");
        }

		private void AddCriteriaParameters(ObtenerEstadoVariacionExpedienteEstudianteCmd criteria, IDbCommand comando)
        {
			_db.AddParameterWithValue(comando, "en_ecv_id", criteria._EstructuraCurricularVariacionId);
			_db.AddParameterWithValue(comando, "en_ent_id", criteria._EnteId);
			_db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
		}

		private void LoadFields(IDbCommand comando, ObtenerEstadoVariacionExpedienteEstudianteCmd criteria)
         {
			// cantidad starts at 0, and TryParse also writes 0 on failure, so non-numeric output
			// text yields a result of 0. For example, "2" yields 2.
			Int32 cantidad = 0;
			Int32.TryParse(
				_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out
				cantidad);
			criteria._result = cantidad;
        }

    }
}
