/*
 * Data access for the paged search of offered educational components. The constructor ties the
 * advanced criteria type to its query. AddCriteriaParameters copies that criteria's six filters
 * into the command, and LoadFields maps each result row onto a ComponenteEducativoOfertadoInfo.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.DalAdo
{
    /// <summary>
    /// Búsqueda paginada de componentes educativos ofertados en un período.
    /// </summary>
    public class ComponenteEducativoOfertadoDao : GenericDaoBase
    {
        public ComponenteEducativoOfertadoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("coe_");
            RegisterQuery<ComponenteEducativoOfertadoAvanzadoCriteria>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_LIST_COE_OFERTADOS");
        }

        /// <summary>
        /// Each criteria value is passed as is under its own parameter name, so renaming a query
        /// parameter means renaming it here too.
        /// </summary>
        private void AddCriteriaParameters(ComponenteEducativoOfertadoAvanzadoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModalidadId);
            _db.AddParameterWithValue(comando, "en_componente_tipo_id", criteria.ComponenteTipoId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
        }

        private void LoadFields(SafeDataReader sdr, ComponenteEducativoOfertadoInfo item)
        {
            // Ids and credits go through Convert.ToInt32 on the raw value, so any numeric type the
            // reader returns ends up as an int.
            item.OfertaId = Convert.ToInt32(sdr.GetValue("ofc_id"));
            // SafeDataReader.GetString turns a database null into an empty string, so these text
            // properties come out empty rather than null.
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.Modalidad = sdr.GetString("mod_nombre");
            item.PeriodoAcademico = sdr.GetString("pac_nombre");
            item.Responsable = sdr.GetString("responsable");
            item.Etiqueta = sdr.GetString("oet_nombre");
            item.NivelAcademico = sdr.GetString("nac_nombre");
            item.Tipo = sdr.GetString("tipo_nombre");
            item.CreditosAcademicos = Convert.ToInt32(sdr.GetValue("coe_numero_creditos"));
        }
    }
}
