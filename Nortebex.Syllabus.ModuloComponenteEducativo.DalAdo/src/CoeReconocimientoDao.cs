/*
 * Data-access object for the search of recognized components. The constructor ties
 * CoeReconocimientoCriteria to one stored procedure. AddCriteriaParameters binds six criteria
 * values to that procedure's inputs by name. LoadFields copies one result row into a
 * CoeReconocimientoInfo.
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
    /// Búsqueda paginada de componentes educativos reconocidos en programas académicos.
    /// </summary>
    public class CoeReconocimientoDao : GenericDaoBase
    {
        public CoeReconocimientoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("coe_");
            // Registered under the criteria type, so this procedure is the one associated with
            // CoeReconocimientoCriteria.
            RegisterQuery<CoeReconocimientoCriteria>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_LIST_COE_RECONOCIMIENTOS");
        }

        /// <summary>
        /// Parameter names follow the pattern used throughout these DAOs: numeric ids go under en_
        /// and text filters under ec_.
        /// </summary>
        private void AddCriteriaParameters(CoeReconocimientoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_area_formacion_id", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_unidad_academica_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico_id", criteria.UnidadOperativaId);
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
        }

        private void LoadFields(SafeDataReader sdr, CoeReconocimientoInfo item)
        {
            // The id comes from the cre_id column. Convert.ToInt32 accepts whatever numeric type
            // the provider boxes, whereas an (int) unboxing cast would throw InvalidCastException
            // for a boxed decimal.
            item.CoeId = Convert.ToInt32(sdr.GetValue("cre_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
        }
    }
}
