/*
 * Reads one study system into a SistemaEstudioSimpleInfo through PRC_OBT_SISTEMA_ESTUDIO, the same
 * procedure SistemaEstudioDao uses. This mapping also takes the modality id and the approval
 * form's code and name from the row.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class SistemaEstudioSimpleDao : GenericDaoBase
    {
        public SistemaEstudioSimpleDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("sie_"); //prefijo de parametros            
            RegisterQuery<SistemaEstudioSimpleInfo>("PKG_SGA_SISTEMA_ESTUDIO.PRC_OBT_SISTEMA_ESTUDIO");
        }
        private void LoadFields(Csla.Data.SafeDataReader sdr, SistemaEstudioSimpleInfo item)
        {
            item.Codigo = sdr.GetString("sie_codigo");
            item.Nombre = sdr.GetString("sie_nombre");
            item.FechaDesde = sdr.GetDateTime("sie_fecha_creacion");
            item.FechaHasta = sdr.GetDateTime("sie_fecha_caducidad");
            // The row must include mod_id, fap_codigo and sie_tipo_grupo as well as the columns
            // SistemaEstudioDao reads. The numeric ids go through Convert.ToInt32.
            item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            item.FormasAprobacionId = Convert.ToInt32(sdr.GetValue("fap_id"));
            item.FormaAprobacionNombre = sdr.GetString("fap_nombre");
            item.FormaAprobacionCodigo = sdr.GetString("fap_codigo");
            item.TipoGrupoId = Convert.ToInt32(sdr.GetValue("sie_tipo_grupo"));
        }
    }
}
