/*
 * Maps the study-system component search to its stored procedure. CoeSistemaEstudioCriteria is
 * registered against the procedure, four numeric filters are bound as named parameters, and each
 * result row fills a CoeSistemaEstudioInfo. Unlike the recognition search, no code or name filter
 * is sent.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.DalAdo
{
    /// <summary>
    /// Búsqueda paginada de componentes educativos de los sistemas de estudio.
    /// </summary>
    public class CoeSistemaEstudioDao : GenericDaoBase
    {
        public CoeSistemaEstudioDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("coe_");
            RegisterQuery<CoeSistemaEstudioCriteria>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_LIST_COE_SISTEMA_ESTUDIOS");
        }

        private void AddCriteriaParameters(CoeSistemaEstudioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_area_formacion_id", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_unidad_academica_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
        }

        private void LoadFields(SafeDataReader sdr, CoeSistemaEstudioInfo item)
        {
            // The id is read from cse_id and converted with Convert.ToInt32, as in the other DAOs.
            // UnidadAcademica takes the uop_nombre column as text.
            item.CoeId = Convert.ToInt32(sdr.GetValue("cse_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.UnidadAcademica = sdr.GetString("uop_nombre");
        }
    }
}
