/*
 * Stores the type and classification of a supporting organization through the
 * PKG_SGA_ORGANIZACION_TIPO insert, update and delete procedures, with one fetch registered for
 * OrganizacionApoyoTipo. LoadFields reads two ints from ort_tipo and ort_clasificacion.
 * CommonSaveParameters sends the same two properties as en_tipo and en_clasificacion.
 */
using System;
using System.Data;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class OrganizacionApoyoTipoDao: GenericDaoBase
    {
        public OrganizacionApoyoTipoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ort_");

            SetAddProcedureName("PKG_SGA_ORGANIZACION_TIPO.PRC_INS_ORGANIZACION_TIPO");
            SetUpdateProcedureName("PKG_SGA_ORGANIZACION_TIPO.PRC_ACT_ORGANIZACION_TIPO");
            SetDeleteProcedureName("PKG_SGA_ORGANIZACION_TIPO.PRC_ELI_ORGANIZACION_TIPO");

            RegisterQuery<OrganizacionApoyoTipo>("PKG_SGA_ORGANIZACION_TIPO.PRC_OBT_TIPO_ORGANIZACIONES");
        }

        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoTipo obj)
        {
            // Both columns come back through GetValue as objects and are converted, so each must
            // hold a value Convert.ToInt32 accepts.
            obj.TipoOrganizacionId = Convert.ToInt32(sdr.GetValue("ort_tipo"));
            obj.ClasificacionId = Convert.ToInt32(sdr.GetValue("ort_clasificacion"));
        }

        private void CommonSaveParameters(OrganizacionApoyoTipo obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo", obj.TipoOrganizacionId);
            _db.AddParameterWithValue(comando, "en_clasificacion", obj.ClasificacionId);
        }
    }
}
