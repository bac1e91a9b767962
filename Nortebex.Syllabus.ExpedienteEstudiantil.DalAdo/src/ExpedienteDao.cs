using System;
using System.Text;
using Nortebex.Syllabus.ExpedienteEstudiantil.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using System.Data;

namespace Nortebex.Syllabus.ExpedienteEstudiantil.DalAdo
{
    /// <summary>
    /// Acceso a datos Expediente
    /// </summary>
    public class ExpedienteDao : GenericDaoBase
    {
        /// <summary>
        /// Constructor de la clase ExpedienteDao
        /// </summary>
        /// <param name="db">
        /// Bd
        /// </param>
        public ExpedienteDao(IDatabase db) : base(db)
        {
            // The base class uses this prefix together with the add, update and delete procedure
            // names set below when it builds save commands.
            this.SetParameterPrefix("exp_");
            
            // Insert, update and delete each use their own procedure. All three receive the
            // parameters built in CommonSaveParameters.
            this.SetAddProcedureName("PKG_SGA_EXPEDIENTE.PRC_INS_EXPEDIENTE");
            this.SetUpdateProcedureName("PKG_SGA_EXPEDIENTE.PRC_ACT_EXPEDIENTE");
            this.SetDeleteProcedureName("PKG_SGA_EXPEDIENTE.PRC_ELI_EXPEDIENTE");
            
            // Fetching a single file is the only registered query. Its rows are mapped by
            // LoadFields.
            this.RegisterQuery<Expediente>("PKG_SGA_EXPEDIENTE.PRC_OBT_EXPEDIENTE");
        }

        /// <summary>
        /// Carga los campos de Safadaread en el Expediente
        /// </summary> 
        /// <param name="sdr">
        /// Datos consultados
        /// </param>
        /// <param name="obj">
        /// Objeto a cargar los datos
        /// </param>
        private void LoadFields(SafeDataReader sdr, Expediente obj)
        {
            // Every column must be present in the procedure's result, because the reader looks
            // each one up by name.
            obj.EstructuraCurricularVariacionId = Convert.ToInt32(sdr.GetValue("ecv_id"));
            obj.EnteId = Convert.ToInt32(sdr.GetValue("ent_id_edt"));
            obj.Fecha = sdr.GetDateTime("exp_fecha");
            obj.Estado = Convert.ToInt32(sdr.GetValue("exp_estado"));
            // The guid arrives as text and is converted with UtilConvert.StringToGuid.
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            obj.CentroUniversitarioId = Convert.ToInt32(sdr.GetValue("cen_id"));
        }
        
        /// <summary>
        /// parametros de entrada para save
        /// </summary>
        /// <param name="obj">
        /// objeto con datos
        /// </param>
        /// <param name="comando">
        /// comando de consulta
        /// </param>
        private void CommonSaveParameters(Expediente obj, IDbCommand comando)
        {
            // The same five values are sent on insert and update, and in this order.
            this._db.AddParameterWithValue(comando, "en_ecv_id", obj.EstructuraCurricularVariacionId);
            this._db.AddParameterWithValue(comando, "en_ent_id_edt", obj.EnteId);
            // The date goes out as a DateTime value. Its conversion to the database date type is
            // left to the provider.
            this._db.AddParameterWithValue(comando, "ef_exp_fecha", obj.Fecha);
            this._db.AddParameterWithValue(comando, "en_exp_estado", obj.Estado);
            this._db.AddParameterWithValue(comando, "en_cen_id", obj.CentroUniversitarioId);
        }
    }
}
