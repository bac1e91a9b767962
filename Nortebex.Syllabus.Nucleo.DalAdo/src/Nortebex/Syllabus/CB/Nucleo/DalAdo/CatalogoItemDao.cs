/*
 * Binds catalog items to their stored procedures, with one procedure each for insert, update and
 * delete, plus a query that reads the items. LoadFields copies one reader row into a CatalogoItem
 * and turns a missing parent id into null. CommonSaveParameters adds the item's editable fields as
 * input parameters.
 */
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System;

namespace Nortebex.Syllabus.CB.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de los ítems de un catálogo (CatalogoItem y CatalogoItems).
    /// </summary>
    public class CatalogoItemDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public CatalogoItemDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("itc_");
            SetAddProcedureName("PKG_ADM_CATALOGO.PRC_INS_ITEM_CATALOGO");
            SetUpdateProcedureName("PKG_ADM_CATALOGO.PRC_ACT_ITEM_CATALOGO");
            SetDeleteProcedureName("PKG_ADM_CATALOGO.PRC_ELI_ITEM_CATALOGO");
            // The items of one catalog are read by the catalog id, sent as "en_padre_id".
            RegisterQuery<CatalogoItem>("PKG_ADM_CATALOGO.PRC_OBT_ITEMS_POR_CATALOGO");
        }

        #endregion

        #region Métodos Privados

        private void LoadFields(SafeDataReader sdr, CatalogoItem obj)
        {
            // Convert.ToInt32 accepts whatever numeric type the provider returns for this column.
            obj.CatId = Convert.ToInt32(sdr.GetValue("itc_cat_id"));
            object padre = sdr.GetValue("itc_id_padre");
            // A DBNull parent means the item has no parent. This check is needed because
            // Convert.ToInt32 would throw on DBNull.
            if (padre == null || padre == DBNull.Value)
                obj.IdPadre = null;
            else
                obj.IdPadre = Convert.ToInt32(padre);
            obj.Codigo = sdr.GetString("itc_codigo");
            obj.Nombre = sdr.GetString("itc_nombre");
            obj.Descripcion = sdr.GetString("itc_descripcion");
            obj.Estado = sdr.GetString("itc_estado");
            obj.Localidad = sdr.GetString("itc_localidad");
            // cat_codigo does not carry the itc_ prefix, because it is the parent catalog's code
            // rather than a field of the item.
            obj.CatCodigo = sdr.GetString("cat_codigo");
        }

        private void CommonSaveParameters(CatalogoItem obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_itc_id_padre", obj.IdPadre);
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
            _db.AddParameterWithValue(comando, "ec_estado", obj.Estado);
            _db.AddParameterWithValue(comando, "ec_localidad", obj.Localidad);
        }

        #endregion
    }
}
