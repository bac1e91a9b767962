/*
 * Answers NombresExisteCmd by sending the four name parts to a stored procedure. The procedure
 * returns a count in an output parameter, and the command's result is true when that count is
 * above zero.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Tells whether a person with the same names and surnames is already stored, using a count
    /// output parameter.
    /// </summary>
    public class NombresExisteDao : GenericDaoBase
    {
        public NombresExisteDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("per_");
            RegisterQuery<NombresExisteCmd>("PKG_SGA_PERSONA.PRC_OBT_CANTIDAD_NOMBRES");
        }

        /// <summary>
        /// The four inputs come from the command's name properties. sn_cantidad is added as an
        /// Int32 output so that LoadFields can read it after the call.
        /// </summary>
        private void AddCriteriaParameters(NombresExisteCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, NombresExisteCmd criteria)
        {
            Int32 cantidad;
            // TryParse leaves cantidad at 0 when the text does not parse, and a DBNull value
            // becomes an empty string, so both cases give false. For example, "2" gives true and
            // "0" gives false.
            Int32.TryParse(
                _db.GetOutputParameterValue(comando, "sn_cantidad").ToString(), out
                cantidad);
            criteria._result = (cantidad > 0);
        }
    }
}
