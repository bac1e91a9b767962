/*
 * Checks whether a selection form is in use. AddCriteriaParameters sends the id and declares the
 * sn_resultado output, the procedure fills it, and LoadFields converts it into the command's
 * boolean result.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class FormaSeleccionUtilizadoDao : GenericDaoBase
    {
        public FormaSeleccionUtilizadoDao(IDatabase db) : base(db)
        {
            RegisterQuery<FormaSeleccionUtilizadoCmd>("PKG_SGA_FORMA_SELECCION.PRC_OBT_FORMA_UTILIZADA");
        }

        #region search methods

        void LoadFields(IDbCommand comando, FormaSeleccionUtilizadoCmd criteria)
        {
            int valor;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out valor);
            // Any positive value means in use. Zero, a negative value or an unparsable value
            // yields false.
            criteria._result = valor > 0;
        }

        private void AddCriteriaParameters(FormaSeleccionUtilizadoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        #endregion


    }
}
