/*
 * Lists the groups of a curricular-structure variation. The criteria's VariacionId is sent as
 * en_padre_id, and each row's group name, study-system group id and percentage are mapped onto an
 * info item.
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
    public class VariacionGrupoDao : GenericDaoBase
	{
		public VariacionGrupoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("gpv_");

			RegisterQuery<VariacionGrupoCriteria>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_OBT_ECU_VAR_GRUPO");
        }

		private void AddCriteriaParameters(VariacionGrupoCriteria criteria, IDbCommand comando)
        {
			_db.AddParameterWithValue(comando, "en_padre_id", criteria.VariacionId);
		}

		private void LoadFields(SafeDataReader sdr, VariacionGrupoInfo item)
        {
			// The group name comes from nombre_grupo, which has no gpv_ prefix, unlike the
			// percentage column.
			item.GrupoNombre = sdr.GetString("nombre_grupo");
			item.SistemaEstudioGrupoId = Convert.ToInt32(sdr.GetValue("seg_id"));
            // Convert.ToInt32 rounds a fractional percentage to the nearest integer, with halves
            // going to the even value, so 12.5 becomes 12 and 13.5 becomes 14.
            item.Porcentaje = Convert.ToInt32(sdr.GetValue("gpv_porcentaje"));
		}


    }
}
