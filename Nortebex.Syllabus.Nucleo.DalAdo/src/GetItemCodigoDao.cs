/*
 * Fetches a code and a name for one catalog item id through output parameters.
 * AddCriteriaParameters binds _itemId and declares the two string outputs, and LoadFields copies
 * them into the command's _result. No parameter prefix is set for this DAO.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class GetItemCodigoDao : GenericDaoBase
    {
        public GetItemCodigoDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<GetItemCodigoCmd>("PKG_ADM_CATALOGO.PRC_OBT_ITEM_POR_ID");

        } //constructor

        #region Load
        private void LoadFields(IDbCommand command, GetItemCodigoCmd item)
        {
           
            // _result must already be non-null, because this method only assigns its properties.
            // Convert.ToString turns a null output into a string instead of throwing.
            item._result.Codigo = Convert.ToString(_db.GetOutputParameterValue(command, "sc_codigo"));
            item._result.Nombre = Convert.ToString(_db.GetOutputParameterValue(command, "sc_nombre"));
           
           
        }
        #endregion

        #region auxiliares
        //AddCriteriaParameters
        private void AddCriteriaParameters(GetItemCodigoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria._itemId);
            // Each output is sized at 80 characters; a longer value than that can't come back
            // whole. Both outputs must be declared here for LoadFields to read them.
            _db.AddParameter(comando, "sc_nombre", DbType.String, ParameterDirection.Output,80);
            _db.AddParameter(comando, "sc_codigo", DbType.String, ParameterDirection.Output,80);
        }
        #endregion
    } 

}
