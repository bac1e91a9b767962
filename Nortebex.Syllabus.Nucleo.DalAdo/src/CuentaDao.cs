/*
 * Maps account records to and from stored procedures in the security database. The constructor
 * takes its connection from the service locator and ties each business type to a procedure;
 * Cuenta, CuentaInfo and the login criteria all share one read procedure. Save calls take their
 * values from CommonSaveParameters. Inserts also declare a GUID output that PostInsert copies back
 * onto the object, and two LoadFields overloads fill either full or summary objects from the
 * returned rows.
 */
#region



using System;
using System.Data;
using System.Text;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using DbType=System.Data.DbType;
using Nortebex.Syllabus.Nucleo.BL;

using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common.Util;

#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class CuentaDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Takes no database argument. The connection registered as "SyllabusSecurity" is resolved
        /// here, so the locator must be set up before this class is built.
        /// </summary>
        public CuentaDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {
            SetParameterPrefix("cta_");

            #region Procedimientos almacenados

            SetAddProcedureName("PKG_SEG_CUENTA.PRC_INS_CUENTA");
            SetUpdateProcedureName("PKG_SEG_CUENTA.PRC_ACT_CUENTA");
            SetDeleteProcedureName("PKG_SEG_CUENTA.PRC_ELI_CUENTA");

            #endregion
            RegisterQuery<Nortebex.Syllabus.Nucleo.BL.Cuenta>("PKG_SEG_CUENTA.PRC_OBT_CUENTA");
            // Lookup by GUID goes to its own procedure, and the parameter builder below turns the
            // Guid into text for it.
            this.RegisterQuery<SingleCriteria<Cuenta, Guid>>("PKG_SEG_CUENTA.PRC_OBT_CUENTA_GUID");
            this.RegisterQuery<SingleCriteria<CuentaInfo, string>>("PKG_SEG_CUENTA.PRC_OBT_CUENTA");
            this.RegisterQuery<CuentaInfo>("PKG_SEG_CUENTA.PRC_OBT_CUENTA");
            this.RegisterQuery<CuentaCriteria>("PKG_SEG_CUENTA.PRC_LIST_CUENTA");
        }

        #endregion

        #region Methods

        private void AddCriteriaParameters(SingleCriteria<Cuenta, Guid> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }

        #region Guardar
        private void CommonSaveParameters(Cuenta obj, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "ec_cta_login", obj.NombreUsuario);
            this._db.AddParameterWithValue(comando, "ef_cta_fecha_creacion", obj.FechaCreacion);
            this._db.AddParameterWithValue(comando, "en_ente_id", obj.UsuarioId);

        }

        private void AddInsertParameters(Cuenta obj, IDbCommand comando)
        {
            // Declares a string output of up to 32 characters for the GUID the procedure creates.
            // PostInsert reads it by the same name after the insert runs, so the two names must
            // stay in step.
            this._db.AddParameter(comando, "sc_guid", DbType.String, ParameterDirection.Output, 32);
        }

        
        protected void PostInsert(Cuenta obj, IDbCommand comando)
        {
            obj.Guid = UtilConvert.StringToGuid(this._db.GetOutputParameterValue(comando, "sc_guid").ToString());

        }
        #endregion

        #region Obtener
        private void LoadFields(SafeDataReader sdr, Cuenta obj)
        {
            obj.NombreUsuario = sdr.GetString("cta_login");
            obj.FechaCreacion = sdr.GetDateTime("cta_fecha_creacion");
            // Numeric columns pass through Convert.ToInt32, which accepts provider numeric types
            // such as decimal but needs a non-null value.
            obj.UsuarioId = Convert.ToInt32(sdr.GetValue("ent_id"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("cta_version_registro"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            obj.GuidUsuario = UtilConvert.StringToGuid(sdr.GetString("ent_guid"));
            // The password is never read from the row, so every loaded account carries an empty
            // string here.
            obj.Contrasena = string.Empty;

        }
        #endregion

        #region ObtenerSimple
        private void AddCriteriaParameters(SingleCriteria<CuentaInfo, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_login", criteria.Value);
        }

        private void AddCriteriaParameters(SingleCriteria<CuentaInfo, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }
        #endregion

        #region Listado
        /// <summary>
        /// Search filters for the account list are the person's identification, four name parts and
        /// a system id, each sent exactly as the criteria hold it.
        /// </summary>
        private void AddCriteriaParameters(CuentaCriteria criteria, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
            this._db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            this._db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
            this._db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            this._db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            this._db.AddParameterWithValue(comando, "en_sis_id", criteria.SistemaId); 

        }

        /// <summary>
        /// Summary version of the row mapping. It fills EnteId from ent_id where the full object
        /// fills UsuarioId, and it skips the version number.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, CuentaInfo item)
        {
            item.Contrasena = string.Empty;
            item.FechaCreacion = sdr.GetDateTime("cta_fecha_creacion");
            item.NombreUsuario = sdr.GetString("cta_login");
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
            item.GuidUsuario = UtilConvert.StringToGuid(sdr.GetString("ent_guid"));
            item.EnteId = Convert.ToInt32(sdr.GetValue("ent_id"));
        }

        #endregion

        #endregion

    }
}
