/*
 * Maps student academic-record queries to stored procedures and moves values between criteria,
 * database parameters and record objects. The constructor links each criteria or record type to a
 * procedure name, the AddCriteriaParameters overloads fill that procedure's inputs, and LoadFields
 * copies one result row into a RegistroAcademicoResumenInfo.
 */
using System;
using System.Text;
using Nortebex.Syllabus.ExpedienteEstudiantil.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.ErrorHandling.Handler.Exceptions;
using Csla;
using Nortebex.Syllabus.Infraestructure.ErrorHandling.Exceptions;

namespace Nortebex.Syllabus.ExpedienteEstudiantil.DalAdo
{
    /// <summary>
    /// Acceso a datos de la tabla REA
    /// </summary>
    public class RegistroAcademicoResumenDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase RegistroAcademicoResumenDao
        /// </summary>
        /// <param name="db">
        /// Bd
        /// </param>
        public RegistroAcademicoResumenDao(IDatabase db) : base(db)
        {
            this.SetParameterPrefix("rea_");
            this.RegisterQuery<RegistroAcademicoResumenCriteria>("PKG_SGA_REGISTRO_ACADEMIC.PRC_LIST_REGISTRO_ACADEMICO");
            // Both criteria types use the same list procedure: the full criteria sends four
            // filters, while this single-value form sends only the ente id.
            this.RegisterQuery<SingleCriteria<RegistroAcademicoResumenList, int>>("PKG_SGA_REGISTRO_ACADEMIC.PRC_LIST_REGISTRO_ACADEMICO");
			// Individual records use the fetch procedure, not the list one.
			this.RegisterQuery<RegistroAcademicoResumenInfo>("PKG_SGA_REGISTRO_ACADEMIC.PRC_OBT_REGISTRO_ACADEMICO");
        }

        /// <summary>
        /// Agregar los parametros criterios
        /// </summary>
        /// <param name="criteria">
        /// Criterios de la busqueda.
        /// </param>
        /// <param name="comando">
        /// Comando de la consulta.
        /// </param>
        private void AddCriteriaParameters(RegistroAcademicoResumenCriteria criteria, IDbCommand comando)
        {
            // Each filter is bound under an "en_" name that matches a column prefix, for example
            // "en_pac_id" for the academic period.
            this._db.AddParameterWithValue(comando, "en_ent_id", criteria.EnteId);
            this._db.AddParameterWithValue(comando, "en_ecv_id", criteria.VariacionId);
            this._db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);
            this._db.AddParameterWithValue(comando, "en_gcr_id", criteria.GrupoCreditoId);
        }

        /// <summary>
        /// Agregar los parametros criterios
        /// </summary>
        /// <param name="criteria">
        /// Criterios de la busqueda.
        /// </param>
        /// <param name="comando">
        /// Comando de la consulta.
        /// </param>
        private void AddCriteriaParameters(SingleCriteria<RegistroAcademicoResumenList, int> criteria, IDbCommand comando)
        {
            // The single criteria value is taken as the ente id, so the list is filtered by that
            // one value alone.
            this._db.AddParameterWithValue(comando, "en_ent_id", criteria.Value);
        }

        private void LoadFields(SafeDataReader sdr, RegistroAcademicoResumenInfo obj)
        {
            obj.EnteId = Convert.ToInt32(sdr.GetValue("ent_id"));
            obj.componenteId = Convert.ToInt32(sdr.GetValue("coe_id"));
            obj.ComponenteEducativoCodigo = sdr.GetString("coe_codigo");
            obj.ComponenteEducativoNombre = sdr.GetString("coe_nombre");
            // Convert.ToInt32 rounds a fractional value to the nearest whole number, with ties
            // going to the even one, so 8.5 becomes 8 and 7.5 becomes 8.
            obj.NotaCuantitativa = Convert.ToInt32(sdr.GetValue("rea_nota_cuantitativa"));
            obj.NotaCualitativa = sdr.GetString("rea_nota_cualitativa");

            // Credits are stored as text: the approved units are read as an integer and then
            // turned back into a string, so 4 becomes "4".
            string cre = Convert.ToInt32(sdr.GetValue("rea_unidades_aprob")).ToString();           
            obj.CreditosComponenteEducativo = string.IsNullOrEmpty(cre) ? "NO APLICA" : cre;
             
            obj.ComponenteNivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));

            obj.GrupoId = Convert.ToInt32(sdr.GetValue("gcr_id"));
            string gca = sdr.GetString("gcr_nombre");
            // SafeDataReader.GetString returns an empty string for a NULL column, so a missing
            // group name is shown as "NO APLICA".
            obj.GrupoNombre = string.IsNullOrEmpty(gca) ? "NO APLICA" : gca;

            obj.EstadoId = Convert.ToInt32(sdr.GetValue("etr_id"));
            obj.EstadoNombre = sdr.GetString("etr_nombre");
            obj.PeriodoAcademicoId = Convert.ToInt32(sdr.GetValue("pac_id"));
            obj.PeriodoAcademicoNombre = sdr.GetString("pac_nombre");
            obj.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            obj.ModalidadNombre = sdr.GetString("mod_nombre");
            obj.SistemaEstudioNombre = sdr.GetString("sie_nombre");
            obj.ProgramaAcademicoNombre = sdr.GetString("pra_nombre");
            obj.EstructuraVariacionNombre = sdr.GetString("ecv_nombre");
            obj.PersonaPrimerNombre = sdr.GetString("per_primer_nombre");
            obj.PersonaSegundoNombre = sdr.GetString("per_segundo_nombre");
            obj.PersonaPrimerApellido = sdr.GetString("per_primer_apellido");
            obj.PersonaSegundoApellido = sdr.GetString("per_segundo_apellido");
            obj.EnteIdentificacion = sdr.GetString("ent_identificacion");
            // The record version is copied along with the row, so callers get it with the rest of
            // the data.
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("rea_version_registro"));
        }
    }
}
