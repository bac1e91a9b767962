/*
 * Reads security modules. It lists the modules of a system by integer id and fetches one module by
 * Guid, filling ModuloInfo from each row. Each query is registered in the constructor against a
 * SingleCriteria type, and the AddCriteriaParameters overload that takes that same type supplies
 * the query's single input.
 */
using System;
using System.Text;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Csla;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ModuloDao : GenericDaoBase
    {
        /// <summary>
        /// The base is given the database that the service locator resolves under the name
        /// SyllabusSecurity, so these procedures run on that connection.
        /// </summary>
        public ModuloDao(IDatabase db)
            : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {
            SetParameterPrefix("mdl_");
            
            RegisterQuery<SingleCriteria<ModuloList, int>>("PKG_SEG_MODULO.PRC_LIST_MODULOS");
            RegisterQuery<SingleCriteria<ModuloInfo, Guid>>("PKG_SEG_MODULO.PRC_OBT_MODULO");
        }
        #region AddCriteriaParameters

        private void AddCriteriaParameters(SingleCriteria<ModuloList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_sistema_id", criteria.Value);
        }

        private void AddCriteriaParameters(SingleCriteria<ModuloInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as text through UtilConvert.GuidToString, and LoadFields turns the
            // row's Guid text back with StringToGuid.
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }
        #endregion
        #region LoadFields

        private void LoadFields(SafeDataReader sdr, ModuloInfo item)
        {
            item.Nombre = sdr.GetString("mdl_nombre");
            item.Descripcion = sdr.GetString("mdl_descripcion");
            item.Codigo = sdr.GetString("mdl_codigo");
            // mdl_activo arrives as a string and is converted to bool by UtilConvert.ToBool.
            item.Activo = UtilConvert.ToBool(sdr.GetString("mdl_activo"));
            // SistemaId and SistemaGuid come from sis_ columns, outside the mdl_ prefix set for
            // this class.
            item.SistemaId = Convert.ToInt32(sdr.GetValue("sis_id"));

            item.Guid = UtilConvert.StringToGuid(sdr.GetString("mdl_guid"));
            item.SistemaGuid = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
        }

        #endregion


    }
}
