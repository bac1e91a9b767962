using System;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo
{
	/// <summary>
	/// Clase que implementa los metodos para acceso a datos de un objeto de negocio de la entidad EstructuraCurricularSimple
	/// </summary>
	public class EstructuraCurricularSimpleDao : GenericDaoBase
	{
		/// <summary>
		/// Constructor de la clase EstructuraCurricularSimpleDao
		/// </summary>
		/// <param name="db">Driver de acceso a datos</param>
		public EstructuraCurricularSimpleDao(IDatabase db)
			: base(db)
		{

            // Serves only the read; this DAO defines no save procedures.
            this.SetParameterPrefix("pra_");
            this.RegisterQuery<EstructuraCurricularCriteria>("PKG_SGA_ESTRUCTURA_CURRICULAR.PRC_OBT_ESTRUCTURA_CURRICULAR");
		}

        #region private methods

        /// <summary>
        /// Agrega los parámetros de la criteria
        /// </summary>
        /// <param name="comando">Comando de ejecución</param>
        /// <param name="criteria">Criteria que se le pasa al procedimiento</param>
        private void AddCriteriaParameters(EstructuraCurricularCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "en_modalidad", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_unidad_academica", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico", criteria.NivelAcademicoId);
        }

        /// <summary>
        /// Carga los campos de la Estructura Curricular
        /// </summary>
        /// <param name="sdr">Parámetro tipo sql data reader</param>
        /// <param name="obj">Parámetro del tipo Estructura Curricular</param>
        private void LoadFields(SafeDataReader sdr, EstructuraCurricularSimpleInfo obj)
        {
            // The id is the academic program id and is set first because the next call depends on
            // it.
            obj.Id = Convert.ToInt32(sdr.GetValue("pra_id"));
            // One program lookup runs for each row read, so a long list causes one extra query per
            // row.
            ProgramaAcademicoInfo programa = ProgramaAcademicoInfo.GetProgramaAcademicoInfo(obj.Id);
            obj.ProgramaAcademico = programa;
            obj.SistemaEstudio = SistemaEstudioSimpleInfo.GetSistemaEstudioSimpleInfo(programa.SistemaEstudioId);
        }

        #endregion

    }
}
