using System;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo
{
	/// <summary>
	/// Clase que implementa los metodos para acceso a datos de la verificación de encadenamiento de componentes educativos
	/// </summary>
	public class VerificaCoeEncadenamientoDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase VerificaCoeEncadenamientoDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public VerificaCoeEncadenamientoDao(IDatabase db)
			: base(db)
		{
		}

		#region private methods

        /// <summary>
        /// Carga los valores de la criteria
        /// </summary>
        /// <param name="comando"> comando</param>
        /// <param name="criteria">critaria</param>
        private void LoadFields(IDbCommand comando, VerificaCoeEncadenamientoCmd criteria)
        {
            // If the output value does not parse as an integer, TryParse leaves resultado at zero,
            // so the result is false and no exception is raised.
            int resultado;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out resultado);
            // Any positive count sets the flag; zero or a negative value clears it, so a stale
            // true from an earlier run never survives this call.
            if (resultado > 0)
                criteria._result = true;
            else
                criteria._result = false;
        }

		/// <summary>
		/// Agrega los parámetros de la criteria
		/// </summary>
		/// <param name="comando">Comando de ejecución</param>
		/// <param name="criteria">Criteria que se le pasa al procedimiento</param>
        private void AddCriteriaParameters(VerificaCoeEncadenamientoCmd criteria, IDbCommand comando)
		{
			// The parameter names and their order must match the stored procedure's signature,
			// because the procedure binds them by name and prefix.
			_db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
		}
		#endregion
	}
}
