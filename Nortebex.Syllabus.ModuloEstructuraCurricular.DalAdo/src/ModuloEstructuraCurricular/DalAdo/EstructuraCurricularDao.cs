using System;
using System.Text;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo
{
	/// <summary>
	/// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad EstructuraCurricular
	/// </summary>
	public class EstructuraCurricularDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase EstructuraCurricularDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public EstructuraCurricularDao(IDatabase db)
			: base(db)
		{

            // Every parameter and column name in this DAO is built on this prefix, so changing it
            // affects all the registered procedures below.
            this.SetParameterPrefix("pra_");

            this.SetAddProcedureName("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_INS_ESTRUCTURA_CURRICULAR");
            this.SetUpdateProcedureName("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_ACT_ESTRUCTURA_CURRICULAR");
            this.SetDeleteProcedureName("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_ELI_ESTRUCTURA_CURRICULAR");
            
            // The entity and the criteria type share the same read procedure; the criteria
            // overload below feeds it with the program, modality, unit and level filters.
            this.RegisterQuery<EstructuraCurricular>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_OBT_ESTRUCTURA_CURRICULAR");
            this.RegisterQuery<EstructuraCurricularCriteria>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_OBT_ESTRUCTURA_CURRICULAR");
            // The delete check is a separate procedure whose output flag is read back by the
            // LoadFields overload for EstructuraCurricularCmd.
            this.RegisterQuery<EstructuraCurricularCmd>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_COMPRUEBA_ELI_ESTRUCTURA");
		}

		#region private methods

		/// <summary>
		/// Carga los valores de Estructura Curricular.
		/// </summary>
		/// <param name="sdr">Parámetro tipo sql data reader</param>
		/// <param name="item">Parámetro del tipo Estructura Curricular</param>
		private void LoadFields(SafeDataReader sdr, EstructuraCurricular item)
		{
		}

		/// <summary>
		/// Opera sobre los campos comunes de la estructura curricular entre los métodos de insert y update
		/// </summary>
		/// <param name="obj">Parámetro tipo Estructura Curricular</param>
		/// <param name="comando">Comando de ejecución</param>
		private void CommonSaveParameters(EstructuraCurricular obj, IDbCommand comando)
		{
		}

		/// <summary>
		/// Opera sobre los campos del insert.
		/// </summary>
		/// <param name="obj">Parámetro tipo Estructura Curricular</param>
		/// <param name="comando">Comando de ejecución</param>
		private void AddInsertParameters(EstructuraCurricular obj, IDbCommand comando)
		{
            // Only the insert receives the academic program id, so ProgramaAcademico must be set
            // before a new structure is saved; a null ProgramaAcademico throws here.
            _db.AddParameterWithValue(comando, "en_pra_id", obj.ProgramaAcademico.Id);
		}

		/// <summary>
		/// Carga los parámetros en el comando
		/// </summary>
		/// <param name="comando">Comando de ejecución</param>
		/// <param name="criteria">Criterio de estructura curricular</param>
		private void LoadFields(IDbCommand comando, EstructuraCurricularCmd criteria)
		{
			// Unlike the TryParse form used elsewhere, Convert.ToInt32 throws when the output
			// value is empty or not numeric, so the procedure must always set sn_resultado.
			criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado").ToString()) > 0;
		}
        
        /// <summary>
        /// Agrega los parámetros de la criteria
        /// </summary>
        /// <param name="comando">Comando de ejecución</param>
        /// <param name="criteria">Criteria que se le pasa al procedimiento</param>
        private void AddCriteriaParameters(EstructuraCurricularCriteria criteria, IDbCommand comando)
        {
            // All four filters are sent every time, so the procedure decides how an empty or zero
            // value is treated.
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "en_modalidad", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_unidad_academica", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico", criteria.NivelAcademicoId);
        }

        /// <summary>
        /// Agrega los parámetros de la criteria
        /// </summary>
        /// <param name="comando">Comando de ejecución</param>
        /// <param name="criteria">Criteria que se le pasa al procedimiento</param>
        private void AddCriteriaParameters(EstructuraCurricularCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.Parametro);
            // The output parameter must be registered before execution, or LoadFields will find no
            // sn_resultado to read.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }


        /// <summary>
        /// Carga los campos de la Estructura Curricular
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="obj">Parámetro del tipo Estructura Curricular</param>
        private void LoadFields(SafeDataReader sdr, EstructuraCurricularInfo obj)
        {
            obj.ProgramaAcademico = sdr.GetString("pra_nombre");
            obj.ProgramaAcademicoCodigo = sdr.GetString("pra_codigo");
            obj.UnidadAcademica = sdr.GetString("uop_nombre");
            obj.NivelAcademico = sdr.GetString("nac_nombre");   
        }

		#endregion
	}
}
