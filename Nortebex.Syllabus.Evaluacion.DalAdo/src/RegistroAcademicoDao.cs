/*
 * Maps the academic-record search to a database query and turns its rows into items. The
 * constructor registers the package procedure for RegistroAcademicoCriteria. AddCriteriaParameters
 * binds the four criteria values as command parameters, and LoadFields copies one row's columns
 * into a RegistroAcademicoInfo.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Evaluacion.BL;

namespace Nortebex.Syllabus.Evaluacion.DalAdo
{
    /// <summary>
    /// Entradas del registro académico de un estudiante en un programa, paginadas.
    /// </summary>
    public class RegistroAcademicoDao : GenericDaoBase
    {
        public RegistroAcademicoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("rea_");
            RegisterQuery<RegistroAcademicoCriteria>("PKG_SGA_REGISTRO_ACADEMICO.PRC_LIST_REG_ACA_PROGRAMA");
        }

        private void AddCriteriaParameters(RegistroAcademicoCriteria criteria, IDbCommand comando)
        {
            // The ids are plain ints, so an unset student or program goes out as 0 rather than
            // null. The state codes go out as the single comma-separated string the criteria
            // holds.
            _db.AddParameterWithValue(comando, "en_ent_id", criteria.EnteId);
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "ec_estado", criteria.EstadoRegistroAcademicoCodigo);
            _db.AddParameterWithValue(comando, "ec_tipo_origen", criteria.TipoOrigenCodigo);
        }

        private void LoadFields(SafeDataReader sdr, RegistroAcademicoInfo item)
        {
            // Convert.ToInt32 accepts whichever numeric type the reader returns, so a decimal 42
            // becomes 42. The name columns use SafeDataReader.GetString, which gives an empty
            // string for a null.
            item.ComponenteEducativoId = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.ComponenteEducativoNombre = sdr.GetString("coe_nombre");
            item.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
            item.ProgramaAcademicoNombre = sdr.GetString("pra_nombre");
            item.EjeFormacionId = Convert.ToInt32(sdr.GetValue("efo_id"));
            item.GrupoPersonalizadoId = Convert.ToInt32(sdr.GetValue("gpe_id"));
            item.GrupoOrigenNombre = sdr.GetString("rea_grupo_origen");
            item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            item.ModalidadNombre = sdr.GetString("mod_nombre");
        }
    }
}
