/*
 * Maps classroom, building, training-axis and organization records between business objects and
 * database stored procedures. Each DAO constructor gives its GenericDaoBase the procedure names
 * for add, update and delete, and uses RegisterQuery to tie read procedures to a type. The
 * overloads in each class take those same types. AddCriteriaParameters turns a criteria object
 * into command parameters, CommonSaveParameters writes an entity's fields for saving, and
 * LoadFields copies reader columns or output parameters back into an object. The Existe and Utiliz
 * classes run a check procedure whose integer output becomes a boolean on the command object.
 */
using System;
using System.Text;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    #region AULA

    /// <summary>
    /// Reads classroom summaries into AulaInfo. It registers only a read procedure and defines no
    /// criteria or save-parameter overloads, so no method here sets that procedure's inputs.
    /// </summary>
    public class AulaDao : GenericDaoBase
    {
        public AulaDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("aul_");
            // EdificioAulaDao also registers this by-id procedure for its EdificioAulaInfo reads,
            // and that overload reads a different set of columns.
            RegisterQuery<AulaInfo>("PKG_SGA_AULA.PRC_OBT_AULA_POR_ID");
        }

        /// <summary>
        /// Copies one reader row into an AulaInfo. Numeric columns go through Convert.ToInt32 on
        /// the raw value. A decimal rounds to even, so 2.5 becomes 2 and 3.5 becomes 4, and a value
        /// beyond Int32 range throws OverflowException. Every column name must exist in the
        /// procedure's result set.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, AulaInfo item)
        {
            item.TipoId = Convert.ToInt32(sdr.GetValue("aul_tipo_id"));
            item.EdificioId = Convert.ToInt32(sdr.GetValue("edi_id"));
            // GetString on CSLA's SafeDataReader returns an empty string for a null column instead
            // of throwing.
            item.Codigo = sdr.GetString("aul_codigo");
            item.Nombre = sdr.GetString("aul_nombre");
            item.Capacidad = Convert.ToInt32(sdr.GetValue("aul_capacidad"));
            item.Piso = Convert.ToInt32(sdr.GetValue("aul_piso"));
            item.AulaNumero = Convert.ToInt32(sdr.GetValue("aul_numero"));
            // numero_aula and aul_numero are distinct columns mapped to two properties with
            // mirrored names, NumeroAula and AulaNumero. Keep this pairing when editing.
            item.NumeroAula = Convert.ToInt32(sdr.GetValue("numero_aula"));
            item.Estado = Convert.ToInt32(sdr.GetValue("aul_estado"));
            // Admin is filled from the per_nombre column, which is a name rather than an id.
            item.Admin = sdr.GetString("per_nombre");
          
        }

    }
    #endregion

    #region AULA FUNCIONES RECURSOS


    /// <summary>
    /// Handles the resources attached to a classroom. Insert, update and delete go through
    /// PKG_SGA_AULA_RECURSO. A single AulaRecurso is read by one procedure, and a list keyed by an
    /// int is read by another.
    /// </summary>
    public class AulaRecursoDao : GenericDaoBase
    {
        public AulaRecursoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("are_");
            SetAddProcedureName("PKG_SGA_AULA_RECURSO.PRC_INS_AULA_RECURSO");
            SetUpdateProcedureName("PKG_SGA_AULA_RECURSO.PRC_ACT_AULA_RECURSO");
            SetDeleteProcedureName("PKG_SGA_AULA_RECURSO.PRC_ELI_AULA_RECURSO");
            RegisterQuery<AulaRecurso>("PKG_SGA_AULA_RECURSO.PRC_OBT_AULA_RECURSO");
            // The list is fetched by an int key wrapped in SingleCriteria<AulaRecursoList, int>,
            // and the AddCriteriaParameters overload below binds that value as en_id.
            RegisterQuery<SingleCriteria<AulaRecursoList, int>>("PKG_SGA_AULA_RECURSO.PRC_OBT_AULA_RECURSO_ID");
        }

        /// <summary>
        /// The AulaRecurso and AulaRecursoInfo overloads read the same three columns, so a change
        /// to the procedure's columns must be made in both.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, AulaRecurso obj)
        {
            obj.RecursoTipoId = Convert.ToInt32(sdr.GetValue("are_recurso"));
            obj.Recurso = sdr.GetString("itc_nombre");
            obj.Cantidad = Convert.ToInt32(sdr.GetValue("are_cantidad"));
        }
        private void LoadFields(SafeDataReader sdr, AulaRecursoInfo item)
        {
            item.RecursoTipoId = Convert.ToInt32(sdr.GetValue("are_recurso"));
            item.Recurso = sdr.GetString("itc_nombre");
            item.Cantidad = Convert.ToInt32(sdr.GetValue("are_cantidad"));
        }
        /// <summary>
        /// Only the resource type and quantity are bound here. No parameter in this method carries
        /// a classroom id or the resource row's own id.
        /// </summary>
        private void CommonSaveParameters(AulaRecurso obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_recurso_tipo_id", obj.RecursoTipoId);
            _db.AddParameterWithValue(comando, "en_cantidad", obj.Cantidad);
        }

        /// <summary>
        /// Agrega relacion entre criteria y comando.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<AulaRecursoList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }


    }
    #endregion

    #region EDIFICIO AULA


     /// <summary>
     /// Full classroom maintenance: insert, update and delete through PKG_SGA_AULA, plus several
     /// reads that share two procedures. PRC_OBT_AULA_POR_ID serves both an int id criteria and
     /// EdificioAulaInfo. PRC_OBT_AULA serves both code-based criteria. The overloads below must
     /// therefore supply parameters those shared procedures accept.
     /// </summary>
     public class EdificioAulaDao : GenericDaoBase
    {
         public EdificioAulaDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("aul_");
            SetAddProcedureName("PKG_SGA_AULA.PRC_INS_AULA");
            SetUpdateProcedureName("PKG_SGA_AULA.PRC_ACT_AULA");
            SetDeleteProcedureName("PKG_SGA_AULA.PRC_ELI_AULA");
            RegisterQuery<EdificioAula>("PKG_SGA_AULA.PRC_LIST_AULA");
            // EdificioAulaCriteria drives the filtered list search. Its parameters, including the
            // resource array, are set in the last AddCriteriaParameters overload.
            RegisterQuery<EdificioAulaCriteria>("PKG_SGA_AULA.PRC_LIST_AULAS");
            RegisterQuery<SingleCriteria<EdificioAulaInfo, int>>("PKG_SGA_AULA.PRC_OBT_AULA_POR_ID");
            RegisterQuery<EdificioAulaInfo>("PKG_SGA_AULA.PRC_OBT_AULA_POR_ID");
            RegisterQuery<SingleCriteria<EdificioAulaList, string>>("PKG_SGA_AULA.PRC_OBT_AULA");
            RegisterQuery<SingleCriteria<EdificioAulaInfo, string>>("PKG_SGA_AULA.PRC_OBT_AULA");
        }

        /// <summary>
        /// Loads the editable classroom. Both numero_aula and aul_numero are read, but
        /// CommonSaveParameters sends back only AulaNumero as en_numero. NumeroAula is never
        /// written by a save.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, EdificioAula obj)
        {
            obj.TipoAulaId = Convert.ToInt32(sdr.GetValue("aul_tipo_id"));
            obj.Codigo = sdr.GetString("aul_codigo");
            obj.Nombre = sdr.GetString("aul_nombre");
            obj.Capacidad = Convert.ToInt32(sdr.GetValue("aul_capacidad"));
            obj.NumeroPiso = Convert.ToInt32(sdr.GetValue("aul_piso"));
            obj.NumeroAula = Convert.ToInt32(sdr.GetValue("numero_aula"));
            obj.AulaNumero = Convert.ToInt32(sdr.GetValue("aul_numero"));
            obj.Estado = Convert.ToInt32(sdr.GetValue("aul_estado"));
        }
        /// <summary>
        /// Loads the read-only view, which includes building (edi_nombre) and centre (cen_id,
        /// cen_nombre) columns. Here Estado receives the status name from itc_nombre and EstadoId
        /// receives the numeric aul_estado. In EdificioAula, by contrast, Estado holds the number.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, EdificioAulaInfo obj)
        {
            obj.Codigo = sdr.GetString("aul_codigo");
            obj.Nombre = sdr.GetString("aul_nombre");
            obj.Edificio = sdr.GetString("edi_nombre");
            obj.Capacidad = Convert.ToInt32(sdr.GetValue("aul_capacidad"));
            obj.Piso = Convert.ToInt32(sdr.GetValue("aul_piso"));
            obj.AulaNumero = Convert.ToInt32(sdr.GetValue("aul_numero"));
            obj.CentroUniversitarioId = Convert.ToInt32(sdr.GetValue("cen_id"));
            obj.CentroUniversitario = sdr.GetString("cen_nombre");
            obj.Estado = sdr.GetString("itc_nombre");
            obj.EstadoId=System.Convert.ToInt32(sdr.GetValue("aul_estado"));
        }
        
        /// <summary>
        /// Writes the fields shared by insert and update. NumeroPiso is sent as en_piso, AulaNumero
        /// as en_numero, and the int Estado as en_estado_id. No id parameter is added in this
        /// method.
        /// </summary>
        private void CommonSaveParameters(EdificioAula obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo_id", obj.TipoAulaId);
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "en_capacidad", obj.Capacidad);
            _db.AddParameterWithValue(comando, "en_piso", obj.NumeroPiso);
            _db.AddParameterWithValue(comando, "en_numero", obj.AulaNumero);
            _db.AddParameterWithValue(comando, "en_estado_id", obj.Estado);

        }
        
         /// <summary>
         /// Binds the int id that PRC_OBT_AULA_POR_ID receives as en_id.
         /// </summary>
         protected void AddCriteriaParameters(SingleCriteria<EdificioAulaInfo, int> criteria, IDbCommand comando)
         {
             _db.AddParameterWithValue(comando, "en_id", criteria.Value);
         }
        /// <summary>
        /// This overload and the next both bind the code as ec_codigo for PRC_OBT_AULA. They differ
        /// only in the target type named in the criteria, a list here and a single info object
        /// next.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<EdificioAulaList, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }
        protected void AddCriteriaParameters(SingleCriteria<EdificioAulaInfo, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }

        /// <summary>
        /// Builds the search filter. Each property is bound as it stands, so a blank or zero value
        /// reaches the procedure unchanged. Whether such a value filters is decided by the
        /// procedure, not here.
        /// </summary>
        protected void AddCriteriaParameters(EdificioAulaCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_edi_id", criteria.EdificioId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_aul_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_aul_capacidad", criteria.Capacidad);
            _db.AddParameterWithValue(comando, "en_cen_id", criteria.CentroId);
            _db.AddParameterWithValue(comando, "en_sede_id", criteria.TipoSedeId);
            // The whole Recursos collection goes out as one input array parameter, em_recurso_id,
            // with a string element type, rather than one parameter per resource.
            _db.AddParameterArray(comando, ParameterDirection.Input, "em_recurso_id", criteria.Recursos, DbType.String);
            _db.AddParameterWithValue(comando, "en_estados_Id", criteria.EstadoId);
        }

      

    
    }
    #endregion

    #region EDIFICIO

     /// <summary>
     /// Building maintenance through PKG_SGA_EDIFICIO. PRC_OBT_EDIFICIO is registered three times:
     /// untyped, for Edificio, and for EdificioCentroCriteria, whose overload supplies the centre
     /// id and name. PRC_LIST_EDIFICIO serves EdificioCriteria.
     /// </summary>
     public class EdificioDao : GenericDaoBase
     {

         public EdificioDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("edi_");
            SetAddProcedureName("PKG_SGA_EDIFICIO.PRC_INS_EDIFICIO");
            SetUpdateProcedureName("PKG_SGA_EDIFICIO.PRC_ACT_EDIFICIO");
            SetDeleteProcedureName("PKG_SGA_EDIFICIO.PRC_ELI_EDIFICIO");
            RegisterQuery("PKG_SGA_EDIFICIO.PRC_OBT_EDIFICIO");
            RegisterQuery<Edificio>("PKG_SGA_EDIFICIO.PRC_OBT_EDIFICIO");
            RegisterQuery<EdificioCriteria>("PKG_SGA_EDIFICIO.PRC_LIST_EDIFICIO");
            RegisterQuery<EdificioCentroCriteria>("PKG_SGA_EDIFICIO.PRC_OBT_EDIFICIO");
        }

        /// <summary>
        /// Loads an editable building. The site type and site come from centre columns
        /// (CEN_TIPO_SEDE, TIPO_SEDE, cen_id, CEN_NOMBRE). The responsible person's name and id
        /// come from per_nombre and ent_id. SedeId and ResponsableId are written back by
        /// CommonSaveParameters.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, Edificio obj)
        {
            obj.Codigo = sdr.GetString("edi_codigo");
            obj.NombreEdificio = sdr.GetString("edi_nombre");
            obj.TipoSedeId = Convert.ToInt32(sdr.GetValue("CEN_TIPO_SEDE"));
            obj.TipoSedeNombre = sdr.GetString("TIPO_SEDE");
            obj.SedeId = Convert.ToInt32(sdr.GetValue("cen_id"));
            obj.SedeNombre = sdr.GetString("CEN_NOMBRE");
            obj.Numero = Convert.ToInt32(sdr.GetValue("edi_numero"));
            obj.Pisos = Convert.ToInt32(sdr.GetValue("edi_num_pisos"));
            obj.NumeroAulas = Convert.ToInt32(sdr.GetValue("edi_num_aulas"));
            obj.Responsable = sdr.GetString("per_nombre");
            obj.ResponsableId = Convert.ToInt32(sdr.GetValue("ent_id"));
        }

        /// <summary>
        /// Fills only Nombre for an ItemInfo, so a result set containing just edi_nombre is enough
        /// for this target type.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ItemInfo obj)
        {
            obj.Nombre = sdr.GetString("edi_nombre");
        }

        /// <summary>
        /// Supplies the values shared by insert and update. SedeId goes out as en_cen_id and
        /// ResponsableId as en_ent_id, mirroring the cen_id and ent_id columns read in LoadFields.
        /// </summary>
        private void CommonSaveParameters(Edificio obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "en_cen_id", obj.SedeId);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.NombreEdificio);
            _db.AddParameterWithValue(comando, "en_numero", obj.Numero);
            _db.AddParameterWithValue(comando, "en_num_pisos", obj.Pisos);
            _db.AddParameterWithValue(comando, "en_num_aulas", obj.NumeroAulas);
            _db.AddParameterWithValue(comando, "en_ent_id", obj.ResponsableId);
        }

        /// <summary>
        /// Filter for the building list: name, site type, centre id and building number, each bound
        /// without defaults.
        /// </summary>
        private void AddCriteriaParameters(EdificioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_tipo_sede", criteria.TipoSede);
            _db.AddParameterWithValue(comando, "en_cen_id", criteria.CentroUniversitarioId);
            _db.AddParameterWithValue(comando, "en_numero", criteria.NumeroEdificio);
        }

        private void AddCriteriaParameters(EdificioCentroCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_cen_id", criteria.CentroUniversitarioId);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.NombreEdificio);
        }
        /// <summary>
        /// Read-only building view. Unlike the Edificio overload, it also reads the id from edi_id.
        /// Note that edi_num_aulas maps to NumeroAula here but to NumeroAulas on Edificio.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, EdificioInfo obj)
        {
            obj.Id = Convert.ToInt32(sdr.GetValue("edi_id"));
            obj.Nombre = sdr.GetString("edi_nombre");

            obj.SedeId = Convert.ToInt32(sdr.GetValue("cen_id"));
            obj.NumeroEdificio = Convert.ToInt32(sdr.GetValue("edi_numero"));
            obj.NumeroAula = Convert.ToInt32(sdr.GetValue("edi_num_aulas"));
            obj.NumeroPisos = Convert.ToInt32(sdr.GetValue("edi_num_pisos"));
            obj.NombreAdministrador = sdr.GetString("per_nombre");
            obj.AdministradorId = Convert.ToInt32(sdr.GetValue("ent_id"));
            obj.NombreSede = sdr.GetString("cen_nombre");
        }

         
    }

    /// <summary>
    /// Checks whether a classroom number is already present in a building. AddCriteriaParameters
    /// sends the building id and number and declares an Int32 output. LoadFields then turns that
    /// output into the command's _result.
    /// </summary>
    public class ExisteNumeroAulaDao : GenericDaoBase
    {
        public ExisteNumeroAulaDao(IDatabase db) : base(db)
        {

            SetParameterPrefix("..._");
            RegisterQuery<ExisteNumeroAulaCmd>("PKG_SGA_AULA.PRC_VRF_EXT_NUMERO_AULA");
        }

        private void AddCriteriaParameters(ExisteNumeroAulaCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.idEdificio);
            _db.AddParameterWithValue(comando, "en_num_aula", criteria.NumeroAula);
            // sn_resultado is declared as an output so that LoadFields can read it from the same
            // command after execution.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, ExisteNumeroAulaCmd criteria)
        {
            // The output is converted through its string form. For example, 1 gives "1", then 1,
            // and 1 > 0 sets _result to true, while 0 or a negative value gives false. Output text
            // that is not an integer, such as an empty string, makes Convert.ToInt32 throw
            // FormatException instead of returning false.
            criteria._result = (Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado").ToString()) > 0);
        }
    }

    /// <summary>
    /// Checks whether a building number is already used at a site, sending the building's own id
    /// along with the site id and the number.
    /// </summary>
    public class ExisteNumeroEdificioEnLaSedeDao : GenericDaoBase
    {
        public ExisteNumeroEdificioEnLaSedeDao(IDatabase db) : base(db)
        {

            SetParameterPrefix("..._");
            RegisterQuery<ExisteNumeroEdificioEnLaSedeCmd>("PKG_SGA_EDIFICIO.PRC_VRF_EXT_NUM_EDIF_SEDE");
        }

        private void AddCriteriaParameters(ExisteNumeroEdificioEnLaSedeCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_edi_id", criteria._edificioId);
            _db.AddParameterWithValue(comando, "en_cen_id", criteria._sedeId);
            _db.AddParameterWithValue(comando, "en_edi_numero", criteria._numero);            
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, ExisteNumeroEdificioEnLaSedeCmd criteria)
        {
            var count = 0;
            // int.TryParse leaves count at 0 when the text is not an integer, so an unparsable or
            // empty output reads as false rather than throwing. ExisteNumeroAulaDao throws in that
            // case.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out count);

            criteria._result = (count > 0);
        }

    }
    #endregion
}

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo.Aula
{
    #region UTILIZADO

    /// <summary>
    /// Reports whether a building is in use. The building id from Parametro goes in as en_edi_id,
    /// and the count comes back in sn_cantidad. No parameter prefix is set here, unlike the
    /// maintenance DAOs.
    /// </summary>
    public class UtilizadoEdificioDao : GenericDaoBase
    {
        public UtilizadoEdificioDao(IDatabase db) : base(db)
        {
            RegisterQuery<UtilizadoEdificioCmd>("PKG_SGA_EDIFICIO.PRC_OBT_EDIFICIO_UTILIZADO");
        }

        private void AddCriteriaParameters(UtilizadoEdificioCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_edi_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, UtilizadoEdificioCmd criteria)
        {
            // Any count above zero marks the building as used, so 4 gives true and 0 gives false.
            // A non-numeric output throws FormatException through Convert.ToInt32.
            criteria._resultado = (Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_cantidad").ToString()) > 0);
        }
    }
    #endregion
}

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Classroom counterpart of UtilizadoEdificioDao. It calls PRC_OBT_AULA_UTILIZADA with the
    /// classroom id as en_aul_id and reads the count from sn_cantidad.
    /// </summary>
    public class UtlizadaAulaDao : GenericDaoBase
    {
        public UtlizadaAulaDao(IDatabase db) : base(db)
        {
            RegisterQuery<UtlizadaAulaCmd>("PKG_SGA_AULA.PRC_OBT_AULA_UTILIZADA");
        }

        private void AddCriteriaParameters(UtlizadaAulaCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_aul_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_cantidad", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, UtlizadaAulaCmd criteria)
        {
            // Uses the same conversion as the building check: counts above zero become true, and a
            // non-numeric output throws rather than yielding false.
            criteria._resultado = (Convert.ToInt32( _db.GetOutputParameterValue(comando, "sn_cantidad").ToString()) > 0);
        }
    }

    /// <summary>
    /// Checks whether a building name already exists at a site, sending the building id, site id
    /// and name. The result is parsed with int.TryParse, so an unreadable output becomes false.
    /// </summary>
    public class ExisteNombreEdificioSedeDao : GenericDaoBase
    {
        public ExisteNombreEdificioSedeDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("..._");
            RegisterQuery<ExisteNombreEdificioSedeCmd>("PKG_SGA_EDIFICIO.PRC_VRF_EXT_NOM_EDIF_SEDE");
        }

        private void AddCriteriaParameters(ExisteNombreEdificioSedeCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_edi_id", criteria._edificioId);
            _db.AddParameterWithValue(comando, "en_cen_id", criteria._sedeId);
            _db.AddParameterWithValue(comando, "en_edi_nombre", criteria._nombre);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, ExisteNombreEdificioSedeCmd criteria)
        {
            var count = 0;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out count);

            criteria._result = (count > 0);
        }

    }
}

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Maintains training axes through PKG_SGA_EJE_FORMACION. PRC_OBT_EJES_FORMA is registered both
    /// for EjeFormacionCriteria and untyped. EjeFormacionCmd runs a separate query whose integer
    /// output becomes a boolean.
    /// </summary>
    public class EjeFormacionDao : GenericDaoBase
    {
        public EjeFormacionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("eje_");
            SetAddProcedureName("PKG_SGA_EJE_FORMACION.PRC_INS_EJE_FORMA");
            SetUpdateProcedureName("PKG_SGA_EJE_FORMACION.PRC_ACT_EJE_FORMA");
            SetDeleteProcedureName("PKG_SGA_EJE_FORMACION.PRC_ELI_EJE_FORMA");
            RegisterQuery<EjeFormacionCriteria>("PKG_SGA_EJE_FORMACION.PRC_OBT_EJES_FORMA");
            RegisterQuery<EjeFormacion>("PKG_SGA_EJE_FORMACION.PRC_OBT_EJE_FORMA");
            RegisterQuery("PKG_SGA_EJE_FORMACION.PRC_OBT_EJES_FORMA");
            RegisterQuery<EjeFormacionCmd>("PKG_SGA_EJE_FORMACION.PRC_OBT_EJE_CONSULTA");
        }

        private void LoadFields(SafeDataReader sdr, EjeFormacion obj)
        {
            obj.Codigo = sdr.GetString("eje_codigo");
            obj.Nombre = sdr.GetString("eje_nombre");
            obj.Descripcion = sdr.GetString("eje_descripcion");
        }

        /// <summary>
        /// Sends the id from Parametro as en_id and declares sn_resultado as an Int32 output, which
        /// LoadFields reads after execution.
        /// </summary>
        private void AddCriteriaParameters(EjeFormacionCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Parametro);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        /// <summary>
        /// count stays 0 when the output does not parse, which gives false. Any positive value,
        /// such as 2, gives true.
        /// </summary>
        private void LoadFields(IDbCommand comando, EjeFormacionCmd criteria)
        {
            int count = 0;
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out count);
            criteria._result = (count > 0);
        }

        /// <summary>
        /// Code, name and description are the only values written on insert and update. No id is
        /// bound in this method.
        /// </summary>
        private void CommonSaveParameters(EjeFormacion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
        }

        private void AddCriteriaParameters(EjeFormacionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
        }

        /// <summary>
        /// Reads the same three columns as the EjeFormacion overload, so keep both in step with the
        /// procedures' result sets.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, EjeFormacionInfo obj)
        {
            obj.Codigo = sdr.GetString("eje_codigo");
            obj.Nombre = sdr.GetString("eje_nombre");
            obj.Descripcion = sdr.GetString("eje_descripcion");
        }

    }
}

#region Organización
namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Read-only lookups for organizations: a filtered search by code, trade name, RUC and type,
    /// and a single record by Guid. No add, update or delete procedures are set.
    /// </summary>
    public class OrganizacionApoyoServicioDao : GenericDaoBase
    {
        public OrganizacionApoyoServicioDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("org_");

            RegisterQuery<OrganizacionApoyoServicioCriteria>("PKG_SGA_ORGANIZACION.PRC_OBT_ORG_CRITERIO");
            RegisterQuery<SingleCriteria<OrganizacionApoyoServicioInfo, Guid>>("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACION_GUID");
        }

        private void AddCriteriaParameters(OrganizacionApoyoServicioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.OrganizacionCodigo);
            _db.AddParameterWithValue(comando, "ec_nombre_comercial", criteria.OrganizacionNombre);
            _db.AddParameterWithValue(comando, "en_ruc", criteria.RUC);
            _db.AddParameterWithValue(comando, "en_tipo", criteria.TipoOrganizacionId);
        }

        /// <summary>
        /// The Guid is turned into text with UtilConvert.GuidToString before binding, and
        /// LoadFields turns the guid column back with StringToGuid. Both directions must use the
        /// same text form.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<OrganizacionApoyoServicioInfo, Guid> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_guid", Nortebex.Syllabus.Framework.Common.Util.UtilConvert.GuidToString(criteria.Value));
        }

        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoServicioInfo item)
        {
            item.Codigo = sdr.GetString("org_codigo");
            item.NombreLegal = sdr.GetString("org_nombre_legal");
            item.NombreComercial = sdr.GetString("org_nombre_comercial");
            item.Descripcion = sdr.GetString("org_descripcion");
            item.Guid   = Framework.Common.Util.UtilConvert.
                          StringToGuid(sdr.GetString("guid"));
        }
    }



}

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Maintains organization contacts through PKG_SGA_CONTACTO. PRC_OBT_CONTACTO_ORG is registered
    /// for both OrganizacionApoyoContacto and a string criteria, and that string is bound as
    /// ec_identificacion.
    /// </summary>
    public class OrganizacionApoyoContactoDao : GenericDaoBase
    {
        public OrganizacionApoyoContactoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("orc_");
            SetAddProcedureName("PKG_SGA_CONTACTO.PRC_INS_CONTACTO_COMPLETO");
            SetUpdateProcedureName("PKG_SGA_CONTACTO.PRC_ACT_CONTACTO_COMPLETO");
            SetDeleteProcedureName("PKG_SGA_CONTACTO.PRC_ELI_CONTACTO_COMPLETO");
            RegisterQuery<OrganizacionApoyoContacto>("PKG_SGA_CONTACTO.PRC_OBT_CONTACTO_ORG");
            RegisterQuery<SingleCriteria<OrganizacionApoyoContacto, string>>("PKG_SGA_CONTACTO.PRC_OBT_CONTACTO_ORG");            
        }

        private void AddCriteriaParameters(SingleCriteria<OrganizacionApoyoContacto, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Value);
        }


        /// <summary>
        /// Only the person id (ent_id) and role (cnt_cargo) are loaded. CommonSaveParameters writes
        /// back exactly those two values as ec_cargo and en_ente_id.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoContacto obj)
        {
            obj.PersonaId  = Convert.ToInt32(sdr.GetValue("ent_id"));
            obj.Cargo = sdr.GetString("cnt_cargo");
        }

        private void CommonSaveParameters(OrganizacionApoyoContacto obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_cargo", obj.Cargo);
            _db.AddParameterWithValue(comando, "en_ente_id", obj.PersonaId);
          
        }
    }
}


#endregion
