/*
 * Asks a stored procedure whether a person exists for a given identification type and number, and
 * stores its integer answer on the command object. AddCriteriaParameters binds both inputs and
 * declares the output, and LoadFields reads that output after the call.
 */
#region



using System;
using System.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ObtenerIdentificacionDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="db"></param>
        public ObtenerIdentificacionDao(IDatabase db) : base(db)
        {
            this.RegisterQuery<Nortebex.Syllabus.Nucleo.BL.ObtenerIdentificacionCmd>("PKG_SGA_PERSONA.PRC_EXISTE_PERSONA");
        }

        #endregion

        #region Metodos
        private void LoadFields(IDbCommand comando, ObtenerIdentificacionCmd item)
        {
            // Convert.ToInt32 on a string throws FormatException when the output comes back empty
            // or non-numeric, so the procedure must always set en_resultado.
            item._result = Convert.ToInt32((_db.GetOutputParameterValue(comando, "en_resultado")).ToString());
        }


        private void AddCriteriaParameters(ObtenerIdentificacionCmd criteria, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "en_tipo_identificacion", criteria._tipo_identificacion);
            this._db.AddParameterWithValue(comando, "ec_identificacion", criteria._identificacion);
            this._db.AddParameter(comando, "en_resultado", DbType.Int32, ParameterDirection.Output);

        }

        #endregion
    }
}
