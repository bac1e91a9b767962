/*
 * Calls a stored procedure that checks a package by name and turns its integer output into a
 * yes/no result on the command object. AddCriteriaParameters binds the name and declares the
 * output before the call, and LoadFields reads that output after it.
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
    public class ComprobarPaqueteDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="db"></param>
        public ComprobarPaqueteDao(IDatabase db)
            : base(db)
        {

            this.SetParameterPrefix("..._");


            this.RegisterQuery<ComprobarPaqueteCmd>("PKG_SGA_UTIL.PRC_COM_PAQUETE");


        }

        #endregion

        #region Metodos
        private void LoadFields(IDbCommand comando, ComprobarPaqueteCmd criteria)
        {
            int id;
            // A value that does not parse as an integer leaves id at 0, so it gives false. For
            // example "1" gives true, while "0", "-2" or a DBNull read as an empty string all give
            // false.
            int.TryParse(this._db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out id);
            if (id > 0)
                criteria._result = true;
            else
                criteria._result = false;
        }


        private void AddCriteriaParameters(ComprobarPaqueteCmd criteria, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "ec_nombre_paquete", criteria._paquete);
            this._db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);

        }
        #endregion
    }
}
