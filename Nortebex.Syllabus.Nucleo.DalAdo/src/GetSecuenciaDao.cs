/*
 * Gets an integer for a given name through a procedure. AddCriteriaParameters binds _nombre and
 * declares the Int32 output sn_secuencia_id. LoadFields parses that output into the command's
 * _result.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class GetSecuenciaDao : GenericDaoBase
    {
        public GetSecuenciaDao(IDatabase db)
            : base(db)
        {
            RegisterQuery<GetSecuenciaCmd>("PKG_ADM_SECUENCIA.PRC_OBT_SECUENCIA");
          
        } //constructor

        
        #region auxiliares
        private void AddCriteriaParameters(GetSecuenciaCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_nombre", criteria._nombre);
            _db.AddParameter(comando, "sn_secuencia_id", DbType.Int32, ParameterDirection.Output);
          
        }

        private void LoadFields(IDbCommand comando, GetSecuenciaCmd criteria)
        {
            int sresultado;
            // If the output text isn't a number, TryParse leaves sresultado at 0, so _result
            // becomes 0 instead of the call throwing.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_secuencia_id").ToString(), out sresultado);
            criteria._result = sresultado;
        }

        #endregion
    } 

}
