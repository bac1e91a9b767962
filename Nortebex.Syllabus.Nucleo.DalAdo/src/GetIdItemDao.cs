/*
 * Looks up an item's numeric id from its item code and catalog code: the two codes are sent as
 * input parameters, and the id comes back in an output parameter that is copied onto the command
 * object.
 */
using System;
using Csla.Data;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class GetIdItemDao : GenericDaoBase
    {
        #region Constructor(s)

        public GetIdItemDao(IDatabase db) : base(db)
        {
            // Ties GetIdItemCmd to the named database routine.
            this.RegisterQuery<GetIdItemCmd>("PKG_ADM_CATALOGO.PRC_OBT_ITC_ID");
        }

        #endregion

        #region Métodos privados

        private void LoadFields(IDbCommand comando, GetIdItemCmd criteria)
        {
            // Reads the output parameter declared in AddCriteriaParameters, so it only has a value
            // after the command has run.
            criteria.Itc_Id = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_itc_id").ToString());
        }

        private void AddCriteriaParameters(GetIdItemCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_itc_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_cat_codigo", criteria.CodigoCatalogo);
            // The output slot must be added before execution so that LoadFields can read sn_itc_id
            // afterwards.
            _db.AddParameter(comando, "sn_itc_id", DbType.Int32, ParameterDirection.Output);
        }
        #endregion
    }
}
