/*
 * Asks the database whether a record is in use. AddCriteriaParameters sends the id as en_id and
 * declares sn_resultado as an output parameter. It has to be declared before the procedure runs,
 * because LoadFields reads that integer back afterwards and turns it into the command's boolean
 * result.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL.DalAdo
{
    public class ConjuntoUtilizadoDao : GenericDaoBase
    {
        public ConjuntoUtilizadoDao(IDatabase db) : base(db)
        {
            RegisterQuery<ConjuntoUtilizadoCmd>("PKG_SGA_CONJUNTO_SEG.PRC_OBT_CONJUNTO_UTILIZADO");
        }

        #region search methods

        void LoadFields(IDbCommand comando, ConjuntoUtilizadoCmd criteria)
        {
            int valor;
            // Any value above zero gives true. Zero, a negative number, or text that fails to
            // parse (valor stays 0) gives false.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out valor);
            if (valor > 0) criteria._result = true;
            else criteria._result = false;
        }

        void AddCriteriaParameters(ConjuntoUtilizadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        #endregion

    }
}
