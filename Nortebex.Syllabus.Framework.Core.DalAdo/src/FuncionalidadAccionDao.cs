/*
 * Loads the actions of one functionality, by integer id, from the CONEXION_SEGURIDAD database. The
 * constructor resolves that IDatabase through the service locator and registers the action-list
 * procedure. AddCriteriaParameters sends the id as en_id, and LoadFields copies each row's acc_
 * columns onto a FuncionalidadAccionInfo.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class FuncionalidadAccionDao : GenericDaoBase
    {
        public FuncionalidadAccionDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>(ConstantesDal.CONEXION_SEGURIDAD))
        {
            SetParameterPrefix("tra_"); //tabla: Funcionalidad Accion
            RegisterQuery<SingleCriteria<FuncionalidadAccionList, Int32>>(ConstantesDal.PRC_OBT_LIST_ACCIONES_FUN);
        }
        #region Métodos privados

        private void AddCriteriaParameters(SingleCriteria<FuncionalidadAccionList, Int32> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        private void LoadFields(SafeDataReader sdr, FuncionalidadAccionInfo obj)
        {
            obj.Nombre = sdr.GetString("acc_nombre");
            obj.Codigo = sdr.GetString("acc_codigo");
            // acc_id goes through Convert.ToInt32, so any numeric type the provider returns
            // becomes an int.
            obj.AccionId = Convert.ToInt32(sdr.GetValue("acc_id"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("acc_guid"));
        }
        #endregion
    }
}
