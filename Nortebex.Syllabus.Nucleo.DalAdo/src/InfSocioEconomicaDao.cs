/*
 * Persists and reads an entity's socioeconomic-information record through insert, update, delete
 * and get procedures registered in the constructor. Insert adds only the entity id and the common
 * and update methods add nothing. Reads are keyed by an integer id, and LoadFields restores just
 * the entity id.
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
    public class InfSocioEconomicaDao : GenericDaoBase
	{
		public InfSocioEconomicaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ent_");
            
			SetAddProcedureName("PKG_SGA_ENT_NO_PERS.PRC_INS_ENT_NO_PERS");
            SetUpdateProcedureName("PKG_SGA_ENT_NO_PERS.PRC_ACT_ENT_NO_PERS");
            SetDeleteProcedureName("PKG_SGA_ENT_NO_PERS.PRC_ELI_ENT_NO_PERS");
            RegisterQuery<InfSocioEconomica>("PKG_SGA_ENT_NO_PERS.PRC_OBT_ENT_NO_PERS");
        }


		private void CommonSaveParameters(InfSocioEconomica obj, IDbCommand comando)
        {
		 
		}

        /// <summary>
        /// The entity id is the only value added here, and AddUpdateParameters below adds none, so
        /// en_ent_id is added only by this method.
        /// </summary>
        private void AddInsertParameters(InfSocioEconomica obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ent_id", obj.EnteId);            
        }

        private void AddUpdateParameters(InfSocioEconomica obj, IDbCommand comando)
        {
            
        }

		private void LoadFields(SafeDataReader sdr, InfSocioEconomica item)
		{
			item.EnteId = Convert.ToInt32(sdr.GetValue("ent_id"));
		}

        /// <summary>
        /// Passes the criteria's integer value as en_id. Its criteria type,
        /// SingleCriteria&lt;InfSocioEconomica, int&gt;, is not the InfSocioEconomica type
        /// registered for the read procedure.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<InfSocioEconomica, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }


    }
}
