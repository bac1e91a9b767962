/*
 * Serves several lookups of educational components from one class. The constructor registers four
 * query keys against two stored procedures. The item type and a code SingleCriteria share the
 * single-component procedure, while ComponenteEducativoCriteria and ComponenteEducativoCriteriaV2
 * share the list procedure. Each criteria type has its own AddCriteriaParameters overload, which
 * the compiler picks from the argument's static type. LoadFields fills a ComponenteEducativoInfo
 * from one row, including the joined unit, level, type and training-axis names.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.DalAdo
{
    /// <summary>
    /// Búsquedas de componentes educativos: por código exacto y paginadas con los dos criterios.
    /// </summary>
    public class ComponenteEducativoDao : GenericDaoBase
    {
        public ComponenteEducativoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("coe_");
            RegisterQuery<ComponenteEducativoInfo>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_OBT_COMPONENTE_EDUCATIVO");
            // Same procedure as the item key above. With this criteria, the only parameter bound
            // is ec_codigo, in the first overload below.
            RegisterQuery<SingleCriteria<ComponenteEducativoList, string>>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_OBT_COMPONENTE_EDUCATIVO");
            RegisterQuery<ComponenteEducativoCriteria>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_LIST_COMPONENTE_EDUCATIVOS");
            // V2 is bound with exactly the same six parameters as ComponenteEducativoCriteria, so
            // both reach the list procedure with identical filters.
            RegisterQuery<ComponenteEducativoCriteriaV2>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_LIST_COMPONENTE_EDUCATIVOS");
        }

        /// <summary>
        /// Value is the component code. It is the only input this overload binds.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<ComponenteEducativoList, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }

        private void AddCriteriaParameters(ComponenteEducativoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_area_formacion_id", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_unidad_academica_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_componente_tipo_id", criteria.ComponenteTipoId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
        }

        private void AddCriteriaParameters(ComponenteEducativoCriteriaV2 criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_area_formacion_id", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_unidad_academica_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_componente_tipo_id", criteria.ComponenteTipoId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
        }

        /// <summary>
        /// Every numeric column here goes through Convert.ToInt32, so a boxed decimal or long from
        /// the provider is accepted. A value outside the Int32 range throws OverflowException
        /// instead of being truncated.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ComponenteEducativoInfo item)
        {
            item.CoeId = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.UnidadAcademicaNombre = sdr.GetString("uop_nombre");
            item.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            item.ComponenteTipoNombre = sdr.GetString("tipo_nombre");
            // The axis id comes from the component's own coe_eje_formacion column, while its
            // display name comes from eje_formacion_nombre.
            item.EjeFormacionId = Convert.ToInt32(sdr.GetValue("coe_eje_formacion"));
            item.EjeFormacionNombre = sdr.GetString("eje_formacion_nombre");
            // The credit count is read from coe_numero_creditos and converted the same way as the
            // ids.
            item.CreditosAcademicos = Convert.ToInt32(sdr.GetValue("coe_numero_creditos"));
        }
    }
}
