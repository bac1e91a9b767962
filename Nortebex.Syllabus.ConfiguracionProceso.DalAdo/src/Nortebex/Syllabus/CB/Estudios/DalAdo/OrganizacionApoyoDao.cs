/*
 * Maps supporting-organization records between the PKG_SGA_ORGANIZACION stored procedures and the
 * OrganizacionApoyo business types. The constructor fixes the insert, update and delete procedure
 * names. It also ties one fetch procedure to OrganizacionApoyo and a search procedure to
 * OrganizacionApoyoCriteria. The two LoadFields overloads copy one reader row into either the
 * editable object or the read-only summary. CommonSaveParameters binds the editable object's
 * values for a save, and AddCriteriaParameters binds the search filters.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using System.Data.Common;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.CB.Estudios.DalAdo
{
    public class OrganizacionApoyoDao: GenericDaoBase
    {
        public OrganizacionApoyoDao(IDatabase db)
            : base(db)
        {           
            SetParameterPrefix("org_");

            SetAddProcedureName("PKG_SGA_ORGANIZACION.PRC_INS_ORGANIZACION_COMPLETO");
            SetUpdateProcedureName("PKG_SGA_ORGANIZACION.PRC_ACT_ORGANIZACION_COMPLETO");
            SetDeleteProcedureName("PKG_SGA_ORGANIZACION.PRC_ELI_ORGANIZACION_COMPLETO");

            RegisterQuery<OrganizacionApoyo>("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACION");
            RegisterQuery<OrganizacionApoyoCriteria>("PKG_SGA_ORGANIZACION.PRC_OBT_ORG_CRITERIO");           
        }

        /// <summary>
        /// Fills the read-only summary. OrganizacionNombre here comes from org_nombre_comercial,
        /// while the editable overload below fills it from org_nombre_legal, so the same property
        /// name carries a different column depending on which type is loaded.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoInfo item)
        {
            item.TipoOrganizacionNombre = sdr.GetString("itc_nombre");
            item.OrganizacionCodigo = sdr.GetString("org_codigo");
            item.OrganizacionNombre = sdr.GetString("org_nombre_comercial");
            item.RUC = sdr.GetString("ent_identificacion");
        }

        private void LoadFields(SafeDataReader sdr, OrganizacionApoyo item)
        {
            item.OrganizacionCodigo = sdr.GetString("org_codigo");
            item.OrganizacionNombre = sdr.GetString("org_nombre_legal");
            item.NombreComercial = sdr.GetString("org_nombre_comercial");
            item.Descripcion = sdr.GetString("org_descripcion");
            // The identification type id comes back through GetValue as an untyped object and is
            // passed to Convert.ToInt32, so the column must hold a value that converts to int.
            item.TipoIdentificacionPrincipalId = Convert.ToInt32(sdr.GetValue("ent_identificacion_tipo_id"));
            item.IdentificacionPrincipal = sdr.GetString("ent_identificacion");
        }

        /// <summary>
        /// Binds the same eight values for both insert and update. OrganizacionNombre is sent as
        /// ec_nombre_legal, the column the editable LoadFields reads it from.
        /// </summary>
        private void CommonSaveParameters(OrganizacionApoyo obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo_ente", obj.TipoEnte);
            _db.AddParameterWithValue(comando, "en_tipo_identificacion", obj.TipoIdentificacionPrincipalId);
            _db.AddParameterWithValue(comando, "ec_identificacion", obj.IdentificacionPrincipal);
            _db.AddParameterWithValue(comando, "en_nacionalidad_id", obj.NacionalidadId);
            _db.AddParameterWithValue(comando, "ec_codigo", obj.OrganizacionCodigo);
            _db.AddParameterWithValue(comando, "ec_nombre_legal", obj.OrganizacionNombre);
            _db.AddParameterWithValue(comando, "ec_nombre_comercial", obj.NombreComercial);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
        }

        protected void AddCriteriaParameters(OrganizacionApoyoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.OrganizacionCodigo);
            // The criteria's OrganizacionNombre filters by commercial name, matching the column
            // the summary overload loads into that property.
            _db.AddParameterWithValue(comando, "ec_nombre_comercial", criteria.OrganizacionNombre);
            _db.AddParameterWithValue(comando, "en_ruc", criteria.RUC);
            _db.AddParameterWithValue(comando, "en_tipo", criteria.TipoOrganizacionId);
        }
    }
}
