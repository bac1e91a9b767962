/*
 * Editable record for a dynamic-property template: entity code, name, label, value type, optional
 * catalog code, default value and row version. Fetch, insert, update and delete each call a stored
 * procedure in one database package, and each opens its own connection and command. Update sends
 * the version in and reads a new one back. Zero affected rows on update or delete throws
 * ConcurrenciaException. A record can be loaded by id through the data portal or from a reader row
 * that a caller has already positioned.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Validation;
using Csla.Data;
using Nortebex.Syllabus.Framework;
using System.ComponentModel;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class PlantillaPropiedadDinamica : SyEditableRootBase<PlantillaPropiedadDinamica>, IPlantillaPropiedadDinamica, IVersionable
    {
        #region regiondesc Business Methods

        /// <summary>
        /// Internal rather than private, like the setter below, so other types in this assembly can
        /// reach the key's registration.
        /// </summary>
        internal static PropertyInfo<int> IdProperty = RegisterProperty<int>(new PropertyInfo<int>("Id", "@Id"));
        /// <summary>
        /// Marks Id as primary key and identity for data-bound tools; its value is assigned from
        /// the insert procedure's output, not by callers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return GetProperty<int>(IdProperty); }
            internal set { SetProperty<int>(IdProperty, value); }
        }

        private static PropertyInfo<string> CodigoEntidadProperty = RegisterProperty<string>(new PropertyInfo<string>("CodigoEntidad", "@CodigoEntidad"));
        [Requerido]
        public string CodigoEntidad
        {
            get { return GetProperty<string>(CodigoEntidadProperty); }
            set { SetProperty<string>(CodigoEntidadProperty, value); }
        }

        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(new PropertyInfo<string>("Nombre", "@Nombre"));
        [NombreEntidad()]
        [Requerido]
        public string Nombre
        {
            get { return GetProperty<string>(NombreProperty); }
            set { SetProperty<string>(NombreProperty, value); }
        }

        private static PropertyInfo<string> EtiquetaProperty = RegisterProperty<string>(new PropertyInfo<string>("Etiqueta", "@Etiqueta"));
        [NombreEntidad()]
        [Requerido]
        public string Etiqueta
        {
            get { return GetProperty<string>(EtiquetaProperty); }
            set { SetProperty<string>(EtiquetaProperty, value); }
        }

        private static PropertyInfo<int> TipoValorProperty = RegisterProperty<int>(new PropertyInfo<int>("TipoValor", "@TipoValor"));
        [Requerido]
        public int TipoValor
        {
            get { return GetProperty<int>(TipoValorProperty); }
            set { SetProperty<int>(TipoValorProperty, value); }
        }

        /// <summary>
        /// Loaded on fetch from its own column but never sent by insert or update, so changing only
        /// this property persists nothing.
        /// </summary>
        private static PropertyInfo<string> CodigoTipoValorProperty = RegisterProperty<string>(new PropertyInfo<string>("CodigoTipoValor", "@CodigoTipoValor"));
        [Requerido]
        public string CodigoTipoValor
        {
            get { return GetProperty<string>(CodigoTipoValorProperty); }
            set { SetProperty<string>(CodigoTipoValorProperty, value); }
        }

        /// <summary>
        /// The only text field here without Requerido, so it may stay empty.
        /// </summary>
        private static PropertyInfo<string> CodigoCatalogoProperty = RegisterProperty<string>(new PropertyInfo<string>("CodigoCatalogo", "@CodigoCatalogo"));
        public string CodigoCatalogo
        {
            get { return GetProperty<string>(CodigoCatalogoProperty); }
            set { SetProperty<string>(CodigoCatalogoProperty, value); }
        }

        /// <summary>
        /// Typed as object, yet both fetches load it with GetString, so after a load it holds a
        /// string whatever TipoValor is. Writes pass whatever object was set.
        /// </summary>
        private static PropertyInfo<object> ValorDefectoProperty = RegisterProperty<object>(new PropertyInfo<object>("ValorDefecto", "@ValorDefecto"));
        public object ValorDefecto
        {
            get { return GetProperty<object>(ValorDefectoProperty); }
            set { SetProperty<object>(ValorDefectoProperty, value); }
        }

        /// <summary>
        /// Row version sent with insert and update. After a successful update it is replaced by the
        /// value the procedure returns.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(new PropertyInfo<int>("VersionRegistro", "@VersionRegistro"));
        public int VersionRegistro
        {
            get { return GetProperty<int>(VersionRegistroProperty); }
            set { SetProperty<int>(VersionRegistroProperty, value); }
        }

        /// <summary>
        /// Always true; no check against related data happens here.
        /// </summary>
        public bool PuedeEliminarse()
        {
            return true;
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();//devueva de base, es necesaria invocarla para las validaciones de atributos
        }

        protected override void AddAuthorizationRules()
        {
            // No se requieren reglas de autorización.
        }

        /// <summary>
        /// Goes through the data portal so DataPortal_Create runs, which is marked to run locally.
        /// </summary>
        public static PlantillaPropiedadDinamica NewPlantillaPropiedadDinamica()
        {
            return DataPortal.Create<PlantillaPropiedadDinamica>();
        }

        /// <summary>
        /// Entry point for loaders that already hold a reader. The matching fetch reads columns
        /// without calling Read, so the reader must already be on the wanted row.
        /// </summary>
        internal static PlantillaPropiedadDinamica GetPlantillaPropiedadDinamica(SafeDataReader sdr)
        {
            return DataPortal.Fetch<PlantillaPropiedadDinamica>(sdr);
        }

        /// <summary>
        /// An unknown id gives an object with default values, not an error, because the fetch loads
        /// properties only when a row is read.
        /// </summary>
        public static PlantillaPropiedadDinamica GetPlantillaPropiedadDinamica(int id)
        {
            return DataPortal.Fetch<PlantillaPropiedadDinamica>(new SingleCriteria<PlantillaPropiedadDinamica, int>(id));
        }

        #endregion

        #region regiondesc Constructors

        private PlantillaPropiedadDinamica()
        {/* Prevenir direct creation */}

        #endregion

        #region regiondesc Data Access

        /// <summary>
        /// RunLocal keeps creation on the calling side, with no trip to a remote data portal.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create(); //Llamado a lógica base y luego al sobreescrito
        }

        /// <summary>
        /// The reader opens on the sq_resultados output parameter. Only the first row is read and
        /// any further rows are ignored.
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<PlantillaPropiedadDinamica, int> criteria)
        {
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var cmd = db.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_OBT_PLANTILLA_PROPIEDAD"))
                {
                    db.AddParameterWithValue(cmd, "en_id", criteria.Value);
                    db.AddParameter(cmd, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output);
                    using (var dr = db.ExecuteSafeDataReader(cmd))
                    {
                        if (dr != null && dr.Read())
                        {
                            LoadProperty<int>(IdProperty, Convert.ToInt32(dr.GetValue("plp_id")));
                            LoadProperty<string>(NombreProperty, dr.GetString("plp_nombre"));
                            LoadProperty<int>(TipoValorProperty, Convert.ToInt32(dr.GetValue("plp_tipo_dato")));
                            LoadProperty<string>(CodigoEntidadProperty, dr.GetString("plp_codigo_entidad"));
                            LoadProperty<object>(ValorDefectoProperty, dr.GetString("plp_valor_defecto"));
                            LoadProperty<string>(CodigoCatalogoProperty, dr.GetString("plp_cod_catalogo"));
                            LoadProperty<string>(EtiquetaProperty, dr.GetString("plp_etiqueta"));
                            LoadProperty<int>(VersionRegistroProperty, Convert.ToInt32(dr.GetValue("plp_version_registro")));
                            LoadProperty<string>(CodigoTipoValorProperty, dr.GetString("itc_codigo"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same column-to-property mapping as the fetch by id; keep the two in step when
        /// columns change.
        /// </summary>
        private void DataPortal_Fetch(SafeDataReader sdr)
        {
            LoadProperty<int>(IdProperty, Convert.ToInt32(sdr.GetValue("plp_id")));
            LoadProperty<string>(NombreProperty, sdr.GetString("plp_nombre"));
            LoadProperty<int>(TipoValorProperty, Convert.ToInt32(sdr.GetValue("plp_tipo_dato")));
            LoadProperty<string>(CodigoEntidadProperty, sdr.GetString("plp_codigo_entidad"));
            LoadProperty<object>(ValorDefectoProperty, sdr.GetString("plp_valor_defecto"));
            LoadProperty<string>(CodigoCatalogoProperty, sdr.GetString("plp_cod_catalogo"));
            LoadProperty<string>(EtiquetaProperty, sdr.GetString("plp_etiqueta"));
            LoadProperty<int>(VersionRegistroProperty, Convert.ToInt32(sdr.GetValue("plp_version_registro")));
            LoadProperty<string>(CodigoTipoValorProperty, sdr.GetString("itc_codigo"));
        }

        /// <summary>
        /// The data portal runs this insert inside a System.Transactions TransactionScope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()//insertar
        {
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var cmd = db.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_INS_PLANTILLA_PROPIEDAD"))
                {
                    db.AddParameterWithValue(cmd, "ec_plp_nombre", this.ReadProperty<string>(NombreProperty));
                    db.AddParameterWithValue(cmd, "en_plp_tipo_dato", this.ReadProperty<int>(TipoValorProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_codigo_entidad", this.ReadProperty<string>(CodigoEntidadProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_valor_defecto", this.ReadProperty<object>(ValorDefectoProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_cod_catalogo", this.ReadProperty<string>(CodigoCatalogoProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_etiqueta", this.ReadProperty<string>(EtiquetaProperty));
                    db.AddParameterWithValue(cmd, "en_plp_version_registro", this.ReadProperty<int>(VersionRegistroProperty));
                    // The new key comes back through this output parameter, not as a result set.
                    db.AddParameter(cmd, "sn_id", System.Data.DbType.Int32, System.Data.ParameterDirection.Output);
                    // Each write sends the session id from the application singleton along with
                    // the data.
                    db.AddParameterWithValue(cmd, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());
                    db.ExecuteNonQuery(cmd);
                    // Id is set only after ExecuteNonQuery returns, so a failed insert leaves it
                    // unchanged. The value is converted through ToString and Convert.ToInt32.
                    LoadProperty<int>(PlantillaPropiedadDinamica.IdProperty, Convert.ToInt32(db.GetOutputParameterValue(cmd, "sn_id").ToString()));
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var cmd = db.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ACT_PLANTILLA_PROPIEDAD"))
                {
                    db.AddParameterWithValue(cmd, "en_id", this.ReadProperty<int>(IdProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_nombre", this.ReadProperty<string>(NombreProperty));
                    db.AddParameterWithValue(cmd, "en_plp_tipo_dato", this.ReadProperty<int>(TipoValorProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_codigo_entidad", this.ReadProperty<string>(CodigoEntidadProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_valor_defecto", this.ReadProperty<object>(ValorDefectoProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_cod_catalogo", this.ReadProperty<string>(CodigoCatalogoProperty));
                    db.AddParameterWithValue(cmd, "ec_plp_etiqueta", this.ReadProperty<string>(EtiquetaProperty));
                    // The version is InputOutput: the current value goes in, and the value the
                    // procedure writes back is loaded further down.
                    db.AddParameterWithValue(cmd, "en_plp_version_registro", System.Data.DbType.Int32, System.Data.ParameterDirection.InputOutput, this.ReadProperty<int>(VersionRegistroProperty));
                    db.AddParameterWithValue(cmd, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());
                    db.AddParameter(cmd, "sn_filas_afectadas", System.Data.DbType.Int32, System.Data.ParameterDirection.Output);
                    db.ExecuteNonQuery(cmd);
                    int filasAfectadas = Convert.ToInt32(db.GetOutputParameterValue(cmd, "sn_filas_afectadas").ToString());
                    // Zero rows throws before the version is reloaded, so a failed update keeps
                    // the old VersionRegistro on the object.
                    if (filasAfectadas == 0)
                    {
                        throw new ConcurrenciaException();
                    }
                    LoadProperty<int>(VersionRegistroProperty, Convert.ToInt32(db.GetOutputParameterValue(cmd, "en_plp_version_registro")));
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Plain call with the current Id. The Transactional attribute on DataPortal_Delete is
            // read only when the data portal invokes it, so here this method's own scope covers
            // the work.
            DataPortal_Delete(new SingleCriteria<PlantillaPropiedadDinamica, int>(this.ReadProperty<int>(IdProperty)));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(SingleCriteria<PlantillaPropiedadDinamica, int> criteria)
        {
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var cmd = db.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ELI_PLANTILLA_PROPIEDAD"))
                {
                    db.AddParameterWithValue(cmd, "en_id", criteria.Value);
                    db.AddParameter(cmd, "sn_filas_afectadas", System.Data.DbType.Int32, System.Data.ParameterDirection.Output);
                    db.ExecuteNonQuery(cmd);
                    // TryParse leaves filasAfectadas at 0 when the output is not a number, so an
                    // unreadable count also ends in ConcurrenciaException.
                    int filasAfectadas; int.TryParse(db.GetOutputParameterValue(cmd, "sn_filas_afectadas").ToString(), out filasAfectadas);
                    if (filasAfectadas == 0)
                    {
                        throw new ConcurrenciaException();
                    }
                }
            }
        }

        #endregion
    }
}
