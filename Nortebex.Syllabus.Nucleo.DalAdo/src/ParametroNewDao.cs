/*
 * Lists system parameters through one criteria-free procedure. Each row is mapped onto a
 * ParametroNewInfo, including numeric type and category ids and an editable flag.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.ConfiguracionProceso.BL;



namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ParametroNewDao : GenericDaoBase
    {
        public ParametroNewDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("par_");
            RegisterQuery("PKG_ADM_PARAMETRO.PRC_OBT_PARAMETROS");
        }

        #region LoadFields

        private void LoadFields(SafeDataReader sdr, ParametroNewInfo obj)
        {
            obj.Codigo = sdr.GetString("par_codigo");
            obj.Nombre = sdr.GetString("par_nombre");
            obj.Descripcion = sdr.GetString("par_descripcion");
            // The value is stored as raw text, and its type is given separately by TipoDatoId.
            obj.Valor = sdr.GetString("par_valor");
            obj.TipoDatoId = Convert.ToInt32(sdr.GetValue("par_tipo_dato_id"));
            // The flag is uppercased before the comparison, so "S" and "s" both mean editable.
            // "N", any other text, or a null column read as empty means not editable.
            String cadena = sdr.GetString("par_editable").ToUpper();
            if (cadena == "S") obj.EsEditable = true;
            else obj.EsEditable = false;
            obj.CategoriaId = Convert.ToInt32(sdr.GetValue("par_categoria_id"));
        }


        #endregion
    }
}
