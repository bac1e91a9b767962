/*
 * Looks up which servicios use a requisito by one integer id. The constructor registers the stored
 * procedure for SingleCriteria<RequisitoServicioIsUtilizadoList, int>. AddCriteriaParameters binds
 * that integer as en_id. LoadFields copies the requisito, requisito-servicio and servicio ids of
 * each result row into a RequisitoServicioIsUtilizadoInfo.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
	/// <summary>
	/// Clase Dao de RequisitoServicioIsUtilizadoDao 
	///</summary>
	public class RequisitoServicioIsUtilizadoDao : GenericDaoBase
	{
	    #region Constructores

		public RequisitoServicioIsUtilizadoDao(IDatabase db) : base(db)
		{
			SetParameterPrefix("srq_");
			RegisterQuery<SingleCriteria<RequisitoServicioIsUtilizadoList, int>>("PKG_SGA_REQUISITO.PRC_OBT_SER_REQUISITO");
		}
	    #endregion

		#region Metodos

        private void AddCriteriaParameters(SingleCriteria<RequisitoServicioIsUtilizadoList, int> criteria, IDbCommand comando)
		{
			// The criteria carries a single integer, so a value of 7 is sent as en_id = 7.
			_db.AddParameterWithValue(comando, "en_id", criteria.Value);
		}

        private void LoadFields(SafeDataReader sdr, RequisitoServicioIsUtilizadoInfo obj)
		{
            // Convert.ToInt32 accepts whatever numeric type the provider returns for each column.
            // SafeDataReader.GetValue yields null for a database null, and Convert.ToInt32(null)
            // is 0.
            obj.RequisitoId = Convert.ToInt32(sdr.GetValue("req_id"));
			obj.RequisitoServicioId = Convert.ToInt32(sdr.GetValue("srq_id"));
            obj.ServicioId = Convert.ToInt32(sdr.GetValue("ser_id"));
		}
		#endregion
	}
}
