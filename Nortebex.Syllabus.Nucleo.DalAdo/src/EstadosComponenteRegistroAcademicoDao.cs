/*
 * Reads the academic-record component states for a string code. The constructor binds the
 * single-string criteria type to a stored procedure. AddCriteriaParameters passes the code as the
 * procedure's only input, and LoadFields copies one reader row onto an info item.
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
	public class EstadosComponenteRegistroAcademicoDao : GenericDaoBase
	{
		public EstadosComponenteRegistroAcademicoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("etr_");

			RegisterQuery<SingleCriteria<EstadosComponenteRegistroAcademicoList, string>>("PKG_SGA_REGISTRO_ACADEMICO.PRC_OBT_ESTADOS_REG_ACAD");
        }

		private void AddCriteriaParameters(SingleCriteria<EstadosComponenteRegistroAcademicoList, string> criteria, IDbCommand comando)
        {
			_db.AddParameterWithValue(comando, "en_codigo", criteria.Value);
		}

		private void LoadFields(SafeDataReader sdr, EstadosComponenteRegistroAcademicoInfo item)
        {
			// The value goes through Int16 first, so an id outside -32768 to 32767 throws
			// OverflowException before it is widened to int.
			item.EstadoId = (int)Convert.ToInt16(sdr.GetValue("etr_id"));
			item.EstadoCodigo = sdr.GetString("etr_codigo");
			item.EstadoNombre = sdr.GetString("etr_nombre");
			item.EstadoDescripcion = sdr.GetString("etr_descripcion");
			// Only an exact uppercase "S" counts as true. "s", "N" or a null column, which
			// SafeDataReader reads as an empty string, all give false.
			item.ValidoAprobacion = sdr.GetString("validoaprobacion") == "S";
		}


    }
}
