/*
 * Reads and saves system parameters. The constructor sets the par_ prefix and the insert, update
 * and delete procedures, plus three fetches: the untyped one uses PRC_OBT_PARAMETROS, while
 * Parametro and a String SingleCriteria by code use PRC_OBT_PARAMETRO. There are two read models.
 * Parametro holds ids and the editable flag, and CommonSaveParameters writes it back.
 * ParametroInfo holds the category and data type names returned by the procedure.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class ParametroDao : GenericDaoBase
    {
        public ParametroDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("par_"); //tabla: parametros

            SetAddProcedureName(ConstantesDal.PRC_INS_PARAMETRO);
            SetUpdateProcedureName(ConstantesDal.PRC_ACT_PARAMETRO);
            SetDeleteProcedureName(ConstantesDal.PRC_ELI_PARAMETRO);

            RegisterQuery(ConstantesDal.PRC_OBT_PARAMETROS);
            RegisterQuery<Parametro>(ConstantesDal.PRC_OBT_PARAMETRO);
            RegisterQuery<SingleCriteria<ParametroInfo, String>>(ConstantesDal.PRC_OBT_PARAMETRO);
        }

        #region operaciones
        private void LoadFields(SafeDataReader sdr, Parametro obj)
        {
            obj.Codigo = sdr.GetString("par_codigo");
            obj.Nombre = sdr.GetString("par_nombre");
            obj.Descripcion = sdr.GetString("par_descripcion");
            obj.Valor = sdr.GetString("par_valor");
            obj.TipoDatoId = Convert.ToInt32(sdr.GetValue("par_tipo_dato_id"));
            // The flag is upper-cased before the comparison, so s and S give true, while N or any
            // other text gives false.
            var esEditable = sdr.GetString("par_editable").ToUpper();
            if (esEditable == ConstantesDal.VALOR_VERDAD)
            {
                obj.EsEditable = true;
            }
            else
            {
                obj.EsEditable = false;
            }
            obj.CategoriaId = Convert.ToInt32(sdr.GetValue("par_categoria_id"));
        }

        private void CommonSaveParameters(Parametro obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
            _db.AddParameterWithValue(comando, "en_id_tipo_dato", obj.TipoDatoId);
            _db.AddParameterWithValue(comando, "ec_valor", obj.Valor);
            // The flag is written as VALOR_VERDAD or VALOR_FALSO, the same values LoadFields
            // compares against, so a saved parameter reads back with the same flag.
            if (obj.EsEditable)
            {
                _db.AddParameterWithValue(comando, "ec_editable", ConstantesDal.VALOR_VERDAD);
            }
            else
            {
                _db.AddParameterWithValue(comando, "ec_editable", ConstantesDal.VALOR_FALSO);
            }
            _db.AddParameterWithValue(comando, "en_id_categoria", obj.CategoriaId);
        }
        #endregion

        #region Método privados

        /// <summary>
        /// The parameter code is the only filter and is sent as ec_codigo.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<ParametroInfo, String> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }

        private void LoadFields(SafeDataReader sdr, ParametroInfo obj)
        {   
            obj.Codigo = sdr.GetString("par_codigo");
            obj.Nombre = sdr.GetString("par_nombre");
            // The value is assigned to the _valor field, not through a property.
            obj._valor = sdr.GetString("par_valor");
            obj.Categoria = sdr.GetString("categoria");
            obj.TipoDato = sdr.GetString("tipo_dato");
            obj.Descripcion = sdr.GetString("par_descripcion");
            // Here the flag goes through UtilConvert.ToBool rather than the VALOR_VERDAD
            // comparison used for Parametro.
            obj.Editable = UtilConvert.ToBool(sdr.GetString("par_editable"));
        }
        #endregion
    }
}
