/*
 * Handles approval forms. The constructor names the insert, update and delete procedures and
 * registers a single-record read, a list read with and without filter criteria, and a verification
 * check. Two LoadFields overloads copy rows into FormaAprobacion or FormaAprobacionInfo; they read
 * the same columns, except that only the Info overload also reads a guid. The check works through
 * the FormaAprobacionCmd overloads: AddCriteriaParameters declares sn_resultado as output, and the
 * command LoadFields reads it once the procedure has run.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
using Csla;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class FormaAprobacionDao : GenericDaoBase
    {
        public FormaAprobacionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("fap_"); //prefijo de parametros
            SetAddProcedureName("PKG_SGA_FORMA_APROBACION.PRC_INS_FORMA_APROBACION");
            SetUpdateProcedureName("PKG_SGA_FORMA_APROBACION.PRC_ACT_FORMA_APROBACION");
            SetDeleteProcedureName("PKG_SGA_FORMA_APROBACION.PRC_ELI_FORMA_APROBACION");
            RegisterQuery<FormaAprobacion>("PKG_SGA_FORMA_APROBACION.PRC_OBT_FORMA_APROBACION");
            // The list procedure is registered twice. The untyped registration is for an
            // unfiltered call. The FormaAprobacionCriteria registration uses the overload below,
            // which adds code, name and validation-process filters.
            RegisterQuery("PKG_SGA_FORMA_APROBACION.PRC_LIST_FORMA_APROBACION");
            RegisterQuery<FormaAprobacionCriteria>("PKG_SGA_FORMA_APROBACION.PRC_LIST_FORMA_APROBACION");
            RegisterQuery<FormaAprobacionCmd>("PKG_SGA_FORMA_APROBACION.PRC_VRF_FORMA_APROBACION");
        }


        #region [Independientes]

        private void LoadFields(Csla.Data.SafeDataReader sdr, FormaAprobacion obj)
        {
            obj.Codigo = sdr.GetString("fap_codigo");
            obj.Nombre = sdr.GetString("fap_nombre");
            obj.Descripcion = sdr.GetString("fap_descripcion");
            obj.ProcesoValidacionId = Convert.ToInt32(sdr.GetValue("pva_id"));
            obj.ProcesoValidacionNombre = sdr.GetString("pva_nombre");
        }

        /// <summary>
        /// The same four values go to both insert and update, under ec_ and en_ names rather than
        /// the fap_ prefix set in the constructor.
        /// </summary>
        private void CommonSaveParameters(FormaAprobacion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
            _db.AddParameterWithValue(comando, "en_pva_id", obj.ProcesoValidacionId);
        }

 

        #endregion


        #region search methods

        private void AddCriteriaParameters(FormaAprobacionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_proceso", criteria.ProcesoValidacionId);
        }
        private void AddCriteriaParameters(FormaAprobacionCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            // Declared as output so the verification procedure can report back. LoadFields reads
            // it under the same name.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        #endregion
        #region Extended
        private void LoadFields(Csla.Data.SafeDataReader sdr, FormaAprobacionInfo obj)
        {
            obj.Codigo = sdr.GetString("fap_codigo");
            obj.Nombre = sdr.GetString("fap_nombre");
            obj.Descripcion = sdr.GetString("fap_descripcion");
            obj.ProcesoValidacionId = Convert.ToInt32(sdr.GetValue("pva_id"));
            obj.NombreProcesoValidacion = sdr.GetString("pva_nombre");
            // The guid column arrives as text and is turned into a Guid by
            // UtilConvert.StringToGuid.
            obj.Guid = Nortebex.Syllabus.Framework.Common.Util.UtilConvert.StringToGuid(sdr.GetString("guid"));
        }
        #endregion

        private void LoadFields(IDbCommand comando, FormaAprobacionCmd criteria)
        {
            int valor;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out valor);
            // For example, an output of 2 gives true and 0 gives false. A value that does not
            // parse leaves valor at 0, which also gives false.
            criteria._result = valor > 0;
        }
    }
}
