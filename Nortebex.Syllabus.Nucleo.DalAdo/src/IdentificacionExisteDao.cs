/*
 * Checks whether an identification value is already registered. It calls a procedure that returns
 * a count in an output parameter, and the command object carries both the input and the boolean
 * result.
 */
using System;
using System.Data;
using System.Data.Common;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class IdentificacionExisteDao : GenericDaoBase
    {
        public IdentificacionExisteDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ent_");
            RegisterQuery<IdentificacionExisteCmd>("PKG_SGA_IDENTIFICACION.OBT_CANTIDAD_IDENTIFICACION");
        }

        private void AddCriteriaParameters(IdentificacionExisteCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_identificador", criteria.Parametro);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, IdentificacionExisteCmd criteria)
        {
            Int32 cantidad;
            // TryParse leaves cantidad at 0 when the text is not an integer, so unparsable output
            // reads as not existing. For example, "3" parses to 3 and gives true.
            Int32.TryParse(
                _db.GetOutputParameterValue(comando, "sn_cantidad").ToString(), out
                cantidad);
            criteria._result = (cantidad > 0);
        }


    }
}
