/*
 * Defines two CSLA business objects for extended student attributes: a plain holder pairing a name
 * and value with its attribute metadata, and the editable definition of a configurable attribute
 * tied to a table column and a data group. The definition is fetched by table and column names or
 * by id through stored procedures, and a database call checks that its column has no extended
 * field yet in the chosen group. Each insert, update and id-based delete first reorders the
 * group's lazily loaded Ubicaciones and saves them through the field manager, then runs its own
 * procedure in the same transaction scope. ordenAnterior carries the last stored position between
 * these calls.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Carries a Nombre and Valor pair together with the AtributoConfiguracionInfo that describes
    /// it; it declares no data access, so values only arrive through its public setters.
    /// </summary>
    [Serializable]
    public class EstudianteAtributoExtendido : BusinessBase<EstudianteAtributoExtendido>
    {
        #region // propieties //

        #region // Metadato //

        private static PropertyInfo<AtributoConfiguracionInfo> MetadatoProperty = RegisterProperty<AtributoConfiguracionInfo>(p => p.Metadato);

        public AtributoConfiguracionInfo Metadato
        {
            get { return GetProperty(MetadatoProperty); }
            set { SetProperty(MetadatoProperty, value); }
        }

        #endregion

        #region // Nombre //

        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        #endregion

        #region // Valor //

        private static PropertyInfo<string> ValorProperty = RegisterProperty<string>(p => p.Valor);

        public string Valor
        {
            get { return GetProperty(ValorProperty); }
            set { SetProperty(ValorProperty, value); }
        }

        #endregion

        #endregion

        /// <summary>
        /// Left empty and without a base call, so no rule is added here for any of the three
        /// properties.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }
    }
    /// <summary>
    /// Clase que contiene la definición de un atributo configurable del sistema
    /// </summary>
    [Serializable]
    public class AtributoConfiguracion : BusinessBase<AtributoConfiguracion>
    {
        #region // Definición Propiedades //
        private static PropertyInfo<int> IdProperty = RegisterProperty<int>(p => p.Id);
        private static PropertyInfo<int> TablaIdProperty = RegisterProperty<int>(p => p.TablaId);
        private static PropertyInfo<string> NombreTablaProperty = RegisterProperty<string>(p => p.NombreTabla);
        private static PropertyInfo<int> ColumnaIdProperty = RegisterProperty<int>(p => p.ColumnaId);
        private static PropertyInfo<string> ColumnaProperty = RegisterProperty<string>(p => p.Columna);
        private static PropertyInfo<int> GrupoDatosIDProperty = RegisterProperty<int>(p => p.GrupoDatosID);
        private static PropertyInfo<string> EtiquetaAtributoProperty = RegisterProperty<string>(p => p.EtiquetaAtributo);
        private static PropertyInfo<string> DescripcionAtributoProperty = RegisterProperty<string>(p => p.DescripcionAtributo);
        private static PropertyInfo<int> ReglaAsociadaIdProperty = RegisterProperty<int>(p => p.ReglaAsociadaId);
        private static PropertyInfo<int> OrdenProperty = RegisterProperty<int>(p => p.Orden);
        private static PropertyInfo<string> ReglaNombreProperty = RegisterProperty<string>(p => p.ReglaNombre);
        private static PropertyInfo<AtributoUbicaciones> UbicacionesProperty = RegisterProperty<AtributoUbicaciones>(p => p.Ubicaciones);

        /// <summary>
        /// Read-only to callers; it is loaded from cae_id on fetch and from the sn_cae_id output
        /// after an insert, and stays 0 on a new object or when a fetch finds no row.
        /// </summary>
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }
        
        public int TablaId
        {
            get { return GetProperty(TablaIdProperty); }
        }

        /// <summary>
        /// Read-only; a new object starts with TSGA_ESTUDIANTE from DataPortal_Create, and fetched
        /// values are upper-cased in setPropiedades.
        /// </summary>
        public string NombreTabla
        {
            get { return GetProperty(NombreTablaProperty); }
        }

        /// <summary>
        /// Besides its attribute rules, a change here runs ValidarColumna with the GrupoDatosID
        /// current at that moment; a later change of GrupoDatosID does not recheck the column,
        /// because the rule is tied to ColumnaId only.
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int ColumnaId
        {
            get { return GetProperty(ColumnaIdProperty); }
            set { SetProperty(ColumnaIdProperty, value); }
        }

        public string Columna
        {
            get { return GetProperty(ColumnaProperty); }
        }

        [Requerido]
        [IdentificadorEnteroValido]
        public int GrupoDatosID
        {
            get { return GetProperty(GrupoDatosIDProperty); }
            set { SetProperty(GrupoDatosIDProperty, value); }
        }

        [EtiquetaColumna]
        public string EtiquetaAtributo
        {
            get { return GetProperty(EtiquetaAtributoProperty); }
            set { SetProperty(EtiquetaAtributoProperty, value); }
        }

        [DescripccionColumna]
        public string DescripcionAtributo
        {
            get { return GetProperty(DescripcionAtributoProperty); }
            set { SetProperty(DescripcionAtributoProperty, value); }
        }

        /// <summary>
        /// 0 means no associated rule: insert and update then send null for the rule parameter
        /// instead of 0.
        /// </summary>
        public int ReglaAsociadaId
        {
            get { return GetProperty(ReglaAsociadaIdProperty); }
            set { SetProperty(ReglaAsociadaIdProperty, value); }
        }

        /// <summary>
        /// Target position among the group's ubicaciones; insert, update and delete hand it to the
        /// Ubicaciones ordering methods before the attribute row is written.
        /// </summary>
        [Requerido]
        public int Orden
        {
            get { return GetProperty(OrdenProperty); }
            set { SetProperty(OrdenProperty, value); }
        }

        public string ReglaNombre
        {
            get { return GetProperty(ReglaNombreProperty); }
        }

        /// <summary>
        /// Stays 0 on an object from NuevoAtributoConfiguracion until the insert sets it; update
        /// relies on it holding the stored position.
        /// </summary>
        private int ordenAnterior;

        public AtributoUbicaciones Ubicaciones
        {
            // Loaded once, on first read, for the GrupoDatosID current at that moment; later reads
            // reuse the stored collection even if GrupoDatosID has changed, because the load
            // happens only while the field does not exist yet.
            get
            {
                var c = new AtributoUbicacionesCriterio { GrupoId = ReadProperty(GrupoDatosIDProperty) };
                if (!FieldManager.FieldExists(UbicacionesProperty))
                    LoadProperty(UbicacionesProperty, AtributoUbicaciones.GetAtributoUbicaciones(c));
                return GetProperty(UbicacionesProperty);
            }
        }

        #endregion

        #region // Definición Reglas Negocio //

        /// <summary>
        /// Ties ValidarColumna to ColumnaId, so CSLA runs it whenever ColumnaId changes through
        /// SetProperty; the base call keeps any rules the base class registers.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<AtributoConfiguracion>(ValidarColumna, ColumnaIdProperty);

            base.AddBusinessRules();
        }

        /// <summary>
        /// Returns true, so the rule passes, when PRC_EXISTE_CAMPO_EXTENDIDO reports a value below
        /// 1 for the group and column, and false otherwise; for example an output of 0 passes while
        /// 1 or 2 breaks the rule and shows the formatted message.
        /// </summary>
        private static bool ValidarColumna<T>(T target, RuleArgs e) where T : AtributoConfiguracion
        {
            // Filled before the query because CSLA shows the description only when the method
            // returns false; Columna is only loaded by a fetch, so on a new object the message
            // holds the property default for it.
            e.Description = string.Format(Mensajes.GAExpedienteAcademicoExpedienteMensajeNoExisteColumna, target.Columna, target.NombreTabla);

            var existeCampo = 0;

            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var command = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_EXISTE_CAMPO_EXTENDIDO"))
                {
                    session.AddParameterWithValue(command, "en_grupo", target.GrupoDatosID);
                    session.AddParameterWithValue(command, "en_columna", target.ColumnaId);
                    session.AddParameter(command, "sn_existe", DbType.Int32, ParameterDirection.Output);

                    session.ExecuteNonQuery(command);

                    // The output is parsed through its text form, so a value that does not read as
                    // an integer makes int.Parse throw instead of breaking the rule.
                    existeCampo = int.Parse((session.GetOutputParameterValue(command, "sn_existe")).ToString());

                    if (existeCampo < 1)
                    {
                        // No se ha encontrado referencia a ningún campo del atributo en la vista
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
        #region // Criterios //

        #region // Tabla_ColumnaCriteria //

        /// <summary>
        /// Routes both the name-based fetch and the name-based delete; ObjectType tells the data
        /// portal which business class serves these criteria.
        /// </summary>
        public class TablaColumnaCriteria : ICriteria
        {
            public Type ObjectType
            {
                get { return typeof(AtributoConfiguracion); }
            }

            public string NombreTabla { get; set; }

            public string NombreColumna { get; set; }
        }

        #endregion

        #endregion

        #region // Fetch //

        /// <summary>
        /// Goes through DataPortal_Create, which is marked RunLocal, so it runs where it is called;
        /// the object starts new with only NombreTabla set.
        /// </summary>
        public static AtributoConfiguracion NuevoAtributoConfiguracion()
        {
            return DataPortal.Create<AtributoConfiguracion>();
        }
        /// <summary>
        /// Método que recupera un atributo configuable del sistema en base a un nombre de tabla y de columna.
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla asociada al atributo</param>
        /// <param name="nombreColumna">Nombre de la columna asociada al atributo</param>
        /// <returns>Devuelve un objeto del tipo AtributoConfiguracion</returns>
        public static AtributoConfiguracion GetAtributoConfiguracion(string nombreTabla, string nombreColumna)
        {
            // If the procedure returns no row, the fetch loads nothing, so the caller gets an
            // object with default values and Id 0 rather than null.
            return DataPortal.Fetch<AtributoConfiguracion>(new TablaColumnaCriteria { NombreTabla = nombreTabla, NombreColumna = nombreColumna });
        }

        public static AtributoConfiguracion GetAtributoConfiguracion(int AtributoId)
        {
            // Same no-row behaviour as the name-based overload, served by PRC_OBT_COLUMNA_POR_ID.
            return DataPortal.Fetch<AtributoConfiguracion>(new SingleCriteria<AtributoConfiguracion, int>(AtributoId));
        }

        /// <summary>
        /// Runs the name-based DataPortal_Delete, which, unlike deleting by id, does not reorder
        /// the group's ubicaciones and sends no session id.
        /// </summary>
        public static void DeleteAtributoConfiguracion(string nombreTabla, string nombreColumna)
        {
            DataPortal.Delete(new TablaColumnaCriteria { NombreTabla = nombreTabla, NombreColumna = nombreColumna });
        }

        /// <summary>
        /// Private, so instances come only from the factory methods and the data portal.
        /// </summary>
        private AtributoConfiguracion()
        {
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
            LoadProperty(NombreTablaProperty, "TSGA_ESTUDIANTE");
        }

        private void DataPortal_Fetch(TablaColumnaCriteria criteria)
        {
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_TABLA.PRC_OBT_COLUMNA_POR_NOMBRE"))
                {
                    session.AddParameterWithValue(spCommand, "ec_tabla", criteria.NombreTabla);
                    session.AddParameterWithValue(spCommand, "ec_nombre", criteria.NombreColumna);
                    session.AddParameter(spCommand, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    // Only the first row of the sq_resultados cursor is read; any further rows are
                    // ignored.
                    using (var sfd = session.ExecuteSafeDataReader(spCommand))
                    {
                        if (sfd.Read())
                        {
                            setPropiedades(sfd);
                        }
                    }
                }
            }
        }

        private void DataPortal_Fetch(SingleCriteria<AtributoConfiguracion, int> criteria)
        {
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_TABLA.PRC_OBT_COLUMNA_POR_ID"))
                {
                    session.AddParameterWithValue(spCommand, "en_id", criteria.Value);
                    session.AddParameter(spCommand, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (var sfd = session.ExecuteSafeDataReader(spCommand))
                    {
                        if (sfd.Read())
                        {
                            setPropiedades(sfd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps one reader row onto the properties with LoadProperty, which skips rules and change
        /// tracking, so fetching neither marks the object dirty nor runs ValidarColumna.
        /// </summary>
        private void setPropiedades(SafeDataReader sfd)
        {
            LoadProperty(IdProperty, Convert.ToInt32(sfd.GetValue("cae_id")));
            LoadProperty(ColumnaIdProperty, Convert.ToInt32(sfd.GetValue("col_id")));
            LoadProperty(ColumnaProperty, sfd.GetString("col_nombre").ToUpper());
            LoadProperty(TablaIdProperty, Convert.ToInt32(sfd.GetValue("tab_id")));
            LoadProperty(NombreTablaProperty, sfd.GetString("tab_nombre").ToUpper());
            LoadProperty(DescripcionAtributoProperty, sfd.GetString("cae_descripcion"));
            LoadProperty(GrupoDatosIDProperty, Convert.ToInt32(sfd.GetValue("gfu_id")));
            LoadProperty(ReglaAsociadaIdProperty, Convert.ToInt32(sfd.GetValue("reg_id")));
            LoadProperty(EtiquetaAtributoProperty, sfd.GetString("cae_etiqueta"));
            // The loaded order, and after each save the saved one, is kept apart from Orden so an
            // update can move the other ubicaciones from the old position to the new one.
            ordenAnterior = Convert.ToInt32(sfd.GetValue("cae_orden"));
            LoadProperty(OrdenProperty, ordenAnterior);
            LoadProperty(ReglaNombreProperty, sfd.GetString("reg_nombre"));
        }

        #endregion

        #region // Insert, Update & Delete //

        /// <summary>
        /// The reordering of the ubicaciones and the insert of the attribute run inside the same
        /// transaction scope, children first.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_INS_CAMPO_EXTENDIDO"))
                {
                    // Se actualiza el orden de las ubicaciones y se actualizan las ubicaciones
                    Ubicaciones.OrdenarNuevo(ReadProperty(OrdenProperty));
                    // Reading Ubicaciones above loads it for the current group if it is not loaded
                    // yet; UpdateChildren then saves the reordered collection before the insert
                    // procedure runs.
                    FieldManager.UpdateChildren();
                    
                    session.AddParameterWithValue(spCommand, "en_columna_id", ReadProperty(ColumnaIdProperty));
                    session.AddParameterWithValue(spCommand, "en_gfu_id", ReadProperty(GrupoDatosIDProperty));
                    if (ReglaAsociadaId == 0)
                        session.AddParameterWithValue(spCommand, "en_reg_id", null);
                    else
                        session.AddParameterWithValue(spCommand, "en_reg_id", ReadProperty(ReglaAsociadaIdProperty));
                    session.AddParameterWithValue(spCommand, "ec_cae_etiqueta", ReadProperty(EtiquetaAtributoProperty));
                    session.AddParameterWithValue(spCommand, "ec_cae_descripcion", ReadProperty(DescripcionAtributoProperty));
                    session.AddParameterWithValue(spCommand, "en_cae_orden", ReadProperty(OrdenProperty));
                    session.AddParameterWithValue(spCommand, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());
                    session.AddParameter(spCommand, "sn_cae_id", DbType.Int32, ParameterDirection.Output);
       
                    session.ExecuteNonQuery(spCommand);

                    // The new key comes back only through the sn_cae_id output parameter.
                    LoadProperty(IdProperty, int.Parse((session.GetOutputParameterValue(spCommand, "sn_cae_id")).ToString()));
                    ordenAnterior = ReadProperty(OrdenProperty);
                }
            }
        }

        /// <summary>
        /// Reorders the group's ubicaciones from ordenAnterior to the new Orden and saves them
        /// before PRC_ACT_CAMPO_EXTENDIDO runs, all in one transaction scope; for example, moving
        /// an attribute from 3 to 1 calls Ordenar(3, 1). ColumnaId is not sent, so this call does
        /// not store a changed column.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_ACT_CAMPO_EXTENDIDO"))
                {

                    // Se actualiza el orden de las ubicaciones y se actualizan las ubicaciones
                    Ubicaciones.Ordenar(ordenAnterior, ReadProperty(OrdenProperty));
                    FieldManager.UpdateChildren();

                    session.AddParameterWithValue(spCommand, "en_cae_id", ReadProperty(IdProperty));
                    session.AddParameterWithValue(spCommand, "en_orden", ReadProperty(OrdenProperty));
                    session.AddParameterWithValue(spCommand, "en_grupo_id", ReadProperty(GrupoDatosIDProperty));
                    session.AddParameterWithValue(spCommand, "ec_etiqueta", ReadProperty(EtiquetaAtributoProperty));
                    if (ReglaAsociadaId == 0)
                        session.AddParameterWithValue(spCommand, "en_regla_id", null);
                    else
                        session.AddParameterWithValue(spCommand, "en_regla_id", ReadProperty(ReglaAsociadaIdProperty));
                    session.AddParameterWithValue(spCommand, "ec_descripcion", ReadProperty(DescripcionAtributoProperty));
                    session.AddParameterWithValue(spCommand, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());
                
                    session.ExecuteNonQuery(spCommand);                    
                    ordenAnterior = ReadProperty(OrdenProperty);
                }
            }
        }

        /// <summary>
        /// Deletes by the current Id through the id-based overload, so the group's ubicaciones are
        /// reordered before the row is removed.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new SingleCriteria<AtributoConfiguracion, int>(Id));
        }
        /// <summary>
        /// Deletes by table and column name only; Ubicaciones is not touched, so the positions of
        /// the remaining ubicaciones are left as they were.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(TablaColumnaCriteria criteria)
        {
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_ELI_CAMPO_EXTENDIDO"))
                {
                    session.AddParameterWithValue(spCommand, "ec_tabla", criteria.NombreTabla);
                    session.AddParameterWithValue(spCommand, "ec_nombre", criteria.NombreColumna);
 
                    session.ExecuteNonQuery(spCommand);
                }
            }
        }

        /// <summary>
        /// Passes the object's current in-memory Orden, not ordenAnterior, to OrdenarEliminado and
        /// saves the ubicaciones, then deletes the row by id together with the session id.
        /// </summary>
        private void DataPortal_Delete(SingleCriteria<AtributoConfiguracion, int> criteria)
        {
            // Se actualiza el orden de las ubicaciones y se actualizan las ubicaciones
            Ubicaciones.OrdenarEliminado(ReadProperty(OrdenProperty));
            FieldManager.UpdateChildren();
            
            using (var session = DatabaseFactory.CreateDatabase())
            {
                using (var spCommand = session.CreateSPCommand("PKG_ADM_CAMPO_EXTENDIDO.PRC_ELI_CAMPO_EXTENDIDO"))
                {
                    session.AddParameterWithValue(spCommand, "en_id", criteria.Value);
                    session.AddParameterWithValue(spCommand, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());
 
                    session.ExecuteNonQuery(spCommand);
                }
            }
        }
        #endregion
    }
}
