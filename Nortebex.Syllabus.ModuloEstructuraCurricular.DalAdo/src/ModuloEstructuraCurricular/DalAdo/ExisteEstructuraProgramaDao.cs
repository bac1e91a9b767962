/*
 * Asks a stored procedure whether a curricular structure exists for the id held by an
 * ExisteEstructuraProgramaCmd, and stores the answer on that command as a boolean.
 * AddCriteriaParameters binds the id and declares the output parameter that LoadFields later
 * reads.
 */
using System;
using Csla;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo
{
    public class ExisteEstructuraProgramaDao : GenericDaoBase
    {
        #region Propiedades
        #endregion

        #region Constructores
        public ExisteEstructuraProgramaDao(IDatabase db) : base(db)
        {
            // Ties the command type to the procedure whose parameters and result the methods below
            // handle.
            RegisterQuery<ExisteEstructuraProgramaCmd>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_EXISTE_ESTRUCTURA");
        }
        #endregion

        #region Metodos
        private void AddCriteriaParameters(ExisteEstructuraProgramaCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.Parametro);
            // This output must be declared before the call runs so that LoadFields can read it
            // afterwards.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, ExisteEstructuraProgramaCmd criteria)
        {
            // Any positive output is true; for example, 3 gives true and 0 gives false.
            criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado").ToString()) > 0;
        }
        #endregion

    }


}
