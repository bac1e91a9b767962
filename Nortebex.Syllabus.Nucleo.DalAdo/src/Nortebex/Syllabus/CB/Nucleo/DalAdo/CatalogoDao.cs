/*
 * Reads and writes catalog records through one stored-procedure package. The constructor fixes the
 * "cat_" prefix, the insert, update and delete procedure names, and three queries. The Catalogo
 * type and a string single criteria both go to the same fetch procedure, while CatalogoInfo goes
 * to a criteria list procedure. CommonSaveParameters builds the save inputs and declares an Int32
 * output for the catalog id. The two LoadFields overloads fill either the full Catalogo or the
 * lighter CatalogoInfo, each with its own handling of flags and of a missing parent.
 */
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System;

namespace Nortebex.Syllabus.CB.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de Catalogo.
    /// </summary>
    public class CatalogoDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public CatalogoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("cat_");
            SetAddProcedureName("PKG_ADM_CATALOGO.PRC_INS_CATALOGO");
            SetUpdateProcedureName("PKG_ADM_CATALOGO.PRC_ACT_CATALOGO");
            SetDeleteProcedureName("PKG_ADM_CATALOGO.PRC_ELI_CATALOGO");
            RegisterQuery<Catalogo>("PKG_ADM_CATALOGO.PRC_OBT_CATALOGO");
            // This is the same procedure as the line above, so a lookup by code string and a
            // lookup by Catalogo type both run PRC_OBT_CATALOGO; the string overload sends the
            // code as ec_codigo.
            RegisterQuery<SingleCriteria<Catalogo, string>>("PKG_ADM_CATALOGO.PRC_OBT_CATALOGO");
            RegisterQuery<CatalogoInfo>("PKG_ADM_CATALOGO.PRC_OBT_CATALOGOS_CRITERIA");
        }

        #endregion

        #region Métodos Privados

        private void LoadFields(SafeDataReader sdr, Catalogo obj)
        {
            obj.Codigo = sdr.GetString("cat_codigo");
            obj.Nombre = sdr.GetString("cat_nombre");
            obj.Descripcion = sdr.GetString("cat_descripcion");
            // The editable flag is stored as text, and only exactly "S" gives true; "s" or "N"
            // both give false.
            string edit = sdr.GetString("cat_editable");
            if (edit == "S")
                obj.EsEditable = true;
            else
                obj.EsEditable = false;
            obj.Estado = sdr.GetString("cat_estado");
            obj.Empresa = Convert.ToInt32(sdr.GetValue("cat_empresa"));
            // A parent that is null or DBNull leaves IdPadre null, so this full load keeps "no
            // parent" apart from id 0, unlike the CatalogoInfo load below.
            object padre = sdr.GetValue("cat_padre");
            if (padre == null || padre == DBNull.Value)
                obj.IdPadre = null;
            else
                obj.IdPadre = Convert.ToInt32(padre);
            obj.CacheTimeOut = Convert.ToInt32(sdr.GetValue("cat_cache_timeout"));
            obj.CodigoPadre = sdr.GetString("codigo_padre");
            obj.NombrePadre = sdr.GetString("nombre_padre");
        }

        private void CommonSaveParameters(Catalogo obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
            // Writes the flag back as "S" or "N", the inverse of the read in LoadFields.
            if (obj.EsEditable)
                _db.AddParameterWithValue(comando, "ec_editable", "S");
            else
                _db.AddParameterWithValue(comando, "ec_editable", "N");
            _db.AddParameterWithValue(comando, "ec_estado", obj.Estado);
            _db.AddParameterWithValue(comando, "en_empresa", obj.Empresa);
            _db.AddParameterWithValue(comando, "en_padre", obj.IdPadre);
            _db.AddParameterWithValue(comando, "en_cache_timeout", obj.CacheTimeOut);
            // Declared as an Int32 output so the procedure can hand back the catalog id.
            _db.AddParameter(comando, "sn_id_catalogo", DbType.Int32, ParameterDirection.Output);

        }

        private void AddCriteriaParameters(SingleCriteria<Catalogo, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }

        private void LoadFields(SafeDataReader sdr, CatalogoInfo obj)
        {
            // A row without a parent gives 0.
            obj.IdPadre = sdr.GetValue("cat_padre") == DBNull.Value ? 0 : Convert.ToInt32(sdr.GetValue("cat_padre"));
            obj.Codigo = sdr.GetString("cat_codigo");
            obj.Nombre = sdr.GetString("cat_nombre");
            obj.Descripcion = sdr.GetString("cat_descripcion");
            // Unlike the Catalogo load, both flags here go through UtilConvert helpers instead of
            // a direct comparison with "S".
            obj.EsEditable = UtilConvert.ToBool(sdr.GetString("cat_editable"));
            obj.Activo = UtilConvert.ToBoolFromStateActivoInactive(sdr.GetString("cat_estado"));
        }

        #endregion
    }
}
