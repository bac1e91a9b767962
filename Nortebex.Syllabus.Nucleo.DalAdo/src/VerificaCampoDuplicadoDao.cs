/*
 * Asks the database whether a value already exists in a given table column. AddCriteriaParameters
 * sends the table, its key column, the column to check, an id and the value, and adds an integer
 * output parameter. LoadFields reads that output and stores the yes-or-no answer in the command
 * object's _result.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class VerificaCampoDuplicadoDao : GenericDaoBase 
    {
        public VerificaCampoDuplicadoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("..._");            
            RegisterQuery<VerificaCampoDuplicadoCmd>("PKG_SGA_UTIL.PRC_OBT_VERIFICAR_CODIGO");
        }

        private void LoadFields(IDbCommand comando, VerificaCampoDuplicadoCmd criteria)
        {
            int numValorRetorno;
            // A value that cannot be parsed leaves numValorRetorno at 0, as TryParse does on
            // failure, so it counts as no duplicate.
            Int32.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out numValorRetorno);
            // Any positive result means found: sn_resultado 2 sets _result true, while 0 or a
            // negative value sets false.
            if (numValorRetorno > 0)
                criteria._result = true;
            else
                criteria._result = false;
        }

        private void AddCriteriaParameters(VerificaCampoDuplicadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_tabla", criteria.Tabla);
            _db.AddParameterWithValue(comando, "ec_columna_pk", criteria.IdTabla);
            _db.AddParameterWithValue(comando, "ec_columna", criteria.Columna);
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameterWithValue(comando, "ec_valor", criteria.Valor);
            // The output parameter must be added here, because LoadFields reads it back under the
            // same name, sn_resultado.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);            
        }
    }
}
