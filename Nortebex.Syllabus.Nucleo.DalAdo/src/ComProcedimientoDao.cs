/*
 * Calls one procedure for a ComProcedimientoCmd and turns its answer into a boolean.
 * AddCriteriaParameters binds the command's _procedimiento text and declares the Int32 output
 * sn_resultado. LoadFields then reads that output back into _result, so the output has to be
 * declared before the command runs.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ComProcedimientoDao : GenericDaoBase
    {
        public ComProcedimientoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("..._");

            RegisterQuery<ComProcedimientoCmd>("PKG_SGA_UTIL.PRC_COM_PROCEDIMIENTO");

        } //constructor

        #region Load
        private void LoadFields(IDbCommand comando, ComProcedimientoCmd criteria)
        {
            int sresultado;
            // TryParse leaves sresultado at 0 when the output text isn't a number. Only a positive
            // value, such as 1, makes _result true; 0, a negative number or unparsable text all
            // give false.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out sresultado);
            criteria._result = sresultado>0;
            
        }
        #endregion

        #region auxiliares
        //AddCriteriaParameters
        private void AddCriteriaParameters(ComProcedimientoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_nombre_procedimiento", criteria._procedimiento);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }
        #endregion
    } 

}
