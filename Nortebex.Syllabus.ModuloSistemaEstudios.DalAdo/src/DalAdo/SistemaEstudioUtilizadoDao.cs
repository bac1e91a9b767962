/*
 * Checks whether a study system is in use. AddCriteriaParameters sends the id as en_id and
 * declares sn_resultado as an Int32 output, the procedure sets it, and LoadFields reads it back
 * into the command's boolean result.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class SistemaEstudioUtilizadoDao : GenericDaoBase
    {
        public SistemaEstudioUtilizadoDao(IDatabase db) : base(db)
        {
            RegisterQuery<SistemaEstudioUtilizadoCmd>("PKG_SGA_SISTEMA_ESTUDIO.PRC_OBT_SISTEMA_UTILIZADO");
        }

        #region search methods

        void AddCriteriaParameters(SistemaEstudioUtilizadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        void LoadFields(IDbCommand comando, SistemaEstudioUtilizadoCmd criteria)
        {
            int valor;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out valor);
            // For example, 1 yields true. Zero, a negative value or unparsable text yields false.
            criteria._result = valor > 0;
        }

        #endregion

    }
}
