/*
 * Asks the database how many times a requirement is in use and turns the count into a boolean on
 * RequisitoIsUtilizadoCmd. AddCriteriaParameters sends the command's Parametro as en_id and
 * declares sn_cantidad as an output parameter. That output has a value only after the command has
 * executed, so LoadFields must read it afterwards from the same command.
 */
using System;
using System.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class RequisitoIsUtilizadoDao: GenericDaoBase
    {
        public RequisitoIsUtilizadoDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<RequisitoIsUtilizadoCmd>("PKG_SGA_REQUISITO.PRC_OBT_CANTIDAD_USO_REQUISITO");
        }

        private void AddCriteriaParameters(RequisitoIsUtilizadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, RequisitoIsUtilizadoCmd criteria)
        {
            int param = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_cantidad").ToString());
            // Any nonzero count gives true: for example, 3 gives true and 0 gives false.
            criteria._result = param == 0 ? false : true;
        }
    }
}
