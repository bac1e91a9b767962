/*
 * Reads the list of academic procedures into TramiteAcademicoInfo items. The constructor sets the
 * tac_ prefix and registers the list procedure with no criteria type. LoadFields copies the text
 * fields, the type's name and code, the guid and the numeric limits.
 */
using System;
using System.Text;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class TramiteAcademicoDao : GenericDaoBase
    {
        public TramiteAcademicoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("tac_");

            RegisterQuery("PKG_SGA_TRAMITE_ACADEMICO.PRC_LIST_TRAMITE_ACADEMICO");

        } //constructor

        private void LoadFields(SafeDataReader sdr, TramiteAcademicoInfo item)
        {
            item.Codigo = sdr.GetString("tac_codigo");
            item.Nombre = sdr.GetString("tac_nombre");
            item.Descripcion = sdr.GetString("tac_descripcion");
            // The type's name and code come from itc_ columns, so each row joins the procedure
            // with its type catalog.
            item.TipoTramiteNombre=sdr.GetString("itc_nombre");
            item.TipoTramiteCodigo = sdr.GetString("itc_codigo");
            // The guid arrives as text and is converted to a Guid by UtilConvert.StringToGuid.
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            // The numeric columns go through Convert.ToInt32, so a NULL value becomes 0.
            item.TipoTramiteId = Convert.ToInt32(sdr.GetValue("tac_tipo_tramite"));
            item.TiempoGestionDias = Convert.ToInt32(sdr.GetValue("tac_tiempo_gestion"));
            item.MensajeTramite = sdr.GetString("tac_mensaje");
            item.NumeroArchivos = Convert.ToInt32(sdr.GetValue("tac_num_archivos"));
            item.TamanoArchivos = Convert.ToInt32(sdr.GetValue("tac_tam_archivos"));
        }


    } 

}
