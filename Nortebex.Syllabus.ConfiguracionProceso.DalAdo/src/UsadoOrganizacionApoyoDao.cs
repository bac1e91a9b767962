/*
 * Checks whether a supporting organization is in use. AddCriteriaParameters sends the command's
 * Parametro as en_id and declares the sn_resultado output, which LoadFields reads back from the
 * same command after the procedure has run.
 */
using System;
using System.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class UsadoOrganizacionApoyoDao: GenericDaoBase
    {
        public UsadoOrganizacionApoyoDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<UsadoOrganizacionApoyoCmd>("PKG_SGA_ORGANIZACION.PRC_OBT_ORG_UTILIZADO");
        }

        private void AddCriteriaParameters(UsadoOrganizacionApoyoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, UsadoOrganizacionApoyoCmd criteria)
        {
            // Only a positive result gives true, so 0 and negative values give false. This differs
            // from the nonzero test in RequisitoIsUtilizadoDao.
            criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado").ToString()) > 0;
        }
    }        
}
