/*
 * Gets the database's current date and time from a procedure that returns it in an output
 * parameter. AddCriteriaParameters declares sf_fecha_hora as an output DateTime. After the command
 * runs, the command-based LoadFields reads that value back and stores it in the command object's
 * _result.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class GetFechaSistemaDao : GenericDaoBase
    {
        public GetFechaSistemaDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<GetFechaSistemaCmd>(ConstantesDal.PRC_OBT_FECHA_HORA_SISTEMA);
        }

        #region Métodos privados

        private void AddCriteriaParameters(GetFechaSistemaCmd criteria, IDbCommand comando)
        {
            _db.AddParameter(comando, "sf_fecha_hora",
                                   DbType.DateTime,
                                   ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, GetFechaSistemaCmd criteria)
        {
            DateTime _resultado;
            // The value is turned into text and parsed back. If parsing fails, TryParse leaves
            // _resultado as DateTime.MinValue.
            DateTime.TryParse(_db.GetOutputParameterValue(comando, "sf_fecha_hora").ToString(), out _resultado);
            criteria._result = _resultado;
        }

        #endregion
    }
}
