/*
 * Stores the link between a selection form and one selection condition. The constructor names the
 * detail procedures for insert, update, delete and read. LoadFields copies the condition id, name
 * and text from a row, and CommonSaveParameters sends only the condition id.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class FormaSeleccionCondicionDao : GenericDaoBase
    {
        public FormaSeleccionCondicionDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("dfs_"); //prefijo de parametros
            SetAddProcedureName("PKG_SGA_DETALLE_FOR_SELEC.PRC_INS_DETALLE_FOR_SELEC");
            SetUpdateProcedureName("PKG_SGA_DETALLE_FOR_SELEC.PRC_ACT_DETALLE_FOR_SELEC");
            SetDeleteProcedureName("PKG_SGA_DETALLE_FOR_SELEC.PRC_ELI_DETALLE_FOR_SELEC");

            RegisterQuery<FormaSeleccionCondicion>("PKG_SGA_DETALLE_FOR_SELEC.PRC_OBT_DETALLE_FOR_SELEC");
        }


        #region [Independientes]

        private void LoadFields(Csla.Data.SafeDataReader sdr, FormaSeleccionCondicion item)
        {
            item.IdCondicionSeleccion = Convert.ToInt32(sdr.GetValue("cse_id"));
            item.Nombre = sdr.GetString("cse_nombre");
            item.DetalleCondicion = sdr.GetString("cse_condicion");
        }

        private void CommonSaveParameters(FormaSeleccionCondicion obj, IDbCommand comando)
        {
            // Name and condition text are read back but never written. Only the condition id is
            // saved on insert and update.
            _db.AddParameterWithValue(comando, "en_cse_id", obj.IdCondicionSeleccion);
        }

        #endregion


    }
}
