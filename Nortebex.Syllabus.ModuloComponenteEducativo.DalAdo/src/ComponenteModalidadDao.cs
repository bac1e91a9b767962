/*
 * Lists components with their modalities through the same list procedure used by
 * ComponenteEducativoDao. ComponenteCriteria is bound with the usual area, unit, level, code and
 * name filters, plus a modality id and a fixed ec_modalidades value. Each row fills a
 * ComponenteModalidadInfo, including modality, level, type, credits and child count.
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
    /// Búsqueda paginada de componentes educativos con cada una de sus modalidades.
    /// </summary>
    public class ComponenteModalidadDao : GenericDaoBase
    {
        public ComponenteModalidadDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("coe_");
            RegisterQuery<ComponenteCriteria>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_LIST_COMPONENTE_EDUCATIVOS");
        }

        private void AddCriteriaParameters(ComponenteCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_area_formacion_id", criteria.AreaFormacionId);
            _db.AddParameterWithValue(comando, "en_unidad_academica_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nivel_academico_id", criteria.NivelAcademicoId);
            // This modality filter is the one input that ComponenteEducativoDao's criteria do not
            // send to the same procedure.
            _db.AddParameterWithValue(comando, "en_modalidad_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            // Always sent as "S", whatever the criteria holds. Among the shown calls of the list
            // procedure, only this one passes ec_modalidades.
            _db.AddParameterWithValue(comando, "ec_modalidades", "S");
        }

        private void LoadFields(SafeDataReader sdr, ComponenteModalidadInfo item)
        {
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            item.Modalidad = sdr.GetString("mod_nombre");
            item.UnidadAcademicaNombre = sdr.GetString("uop_nombre");
            item.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            item.NivelAcademicoNombre = sdr.GetString("nac_nombre");
            item.TipoComponenteNombre = sdr.GetString("tipo_nombre");
            item.CreditosAcademicos = Convert.ToInt32(sdr.GetValue("coe_numero_creditos"));
            // num_hijos is read before TieneHijos because the flag is derived from it: 0 gives
            // false and 3 gives true. A null column comes back from SafeDataReader as null, which
            // Convert.ToInt32 turns into 0, so TieneHijos is then false.
            item.NumHijos = Convert.ToInt32(sdr.GetValue("num_hijos"));
            item.TieneHijos = item.NumHijos > 0;
        }
    }
}
