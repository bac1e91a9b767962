/*
 * Loads a hierarchical catalog list by catalog code, with each item holding its name and its
 * parent's name and id. Only this read is registered; the add, delete and update procedure names
 * are set to a single space.
 */
#region



using System;
using System.Data;
using System.Text;

using Csla;
using Csla.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

using Nortebex.Syllabus.Nucleo.BL;

#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class SyLookupJerarquicoDao : GenericDaoBase
    {
        public SyLookupJerarquicoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("itc_");

            SetAddProcedureName(" ");
            SetDeleteProcedureName(" ");
            SetUpdateProcedureName(" ");

            RegisterQuery<SingleCriteria<SyLookupJerarquicoList, string>>("PKG_ADM_CATALOGO.PRC_LIST_CATALOGO_JERARQUICO");
        }


        #region Query
        
        protected void AddCriteriaParameters(SingleCriteria<SyLookupJerarquicoList, string> criteria, IDbCommand comando)
        {
            // The catalog code string selects which catalog's items are returned.
            _db.AddParameterWithValue(comando, "ec_cat_codigo", criteria.Value);
        } 

        private void LoadFields(SafeDataReader sdr, SyLookupJerarquicoInfo item)
        {
            item.Nombre = sdr.GetString("itc_nombre");
            item.PadreNombre = sdr.GetString("padre_nombre");
            // Convert.ToInt32 needs a numeric, non-null padre_id on every row.
            item.PadreId = Convert.ToInt32(sdr.GetValue("padre_id"));
        }
        #endregion
    }
}
