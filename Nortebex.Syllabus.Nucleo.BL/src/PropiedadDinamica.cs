using System;

using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Exceptions;
using System.ComponentModel;
using System.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que representa una Propiedad Dinamica.
    /// </summary>
    [Serializable()]
    public class PropiedadDinamica : SyEditableChildBase<PropiedadDinamica>, IPropiedadDinamica, IVersionable
    {

        #region Atributos
       /// <summary>
       /// Internal rather than private, so other classes in this assembly can reach the id
       /// property.
       /// </summary>
       internal static PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        private static PropertyInfo<IPlantillaPropiedadDinamica> PlantillaProperty = RegisterProperty<IPlantillaPropiedadDinamica>(c => c.Plantilla);
        private static PropertyInfo<object> ValorProperty = RegisterProperty<object>(c => c.Valor);
        private static PropertyInfo<int> IdPlantillaProperty = RegisterProperty<int>(c => c.IdPlantilla);
        private static PropertyInfo<int> IdRegistroProperty = RegisterProperty<int>(c => c.IdRegistro);
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el Identificador de la Propiedad Dinamica
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return GetProperty(IdProperty); }
            internal set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece la definicion de la Propiedad Dinamica
        /// </summary>
        public IPlantillaPropiedadDinamica Plantilla
        {
            get { return GetProperty(PlantillaProperty); }
            set { SetProperty(PlantillaProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el valor de la Propiedad Dinamica
        /// </summary>
        public object Valor
        {
            get { return GetProperty(ValorProperty); }
            set { SetProperty(ValorProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Identificador de la Plantilla
        /// </summary>
        public int IdPlantilla
        {
            get { return GetProperty(IdPlantillaProperty); }
            set { SetProperty(IdPlantillaProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Identificador del Registro al que pertenece la Propiedad Dinamica
        /// </summary>
        public int IdRegistro
        {
            get { return GetProperty(IdRegistroProperty); }
            set { SetProperty(IdRegistroProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece la version del Registro al que pertenece la Propiedad Dinamica
        /// </summary>
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion

        #region Sobreescribir metodos
        /// <summary>
        /// Compara dos Propiedades Dinamicas por su plantilla
        /// </summary>
        public override bool Equals(PropiedadDinamica other)
        {
            // Two properties are equal when they share a template id, even if their own ids or
            // values differ.
            if (other != null)
                return this.ReadProperty(IdPlantillaProperty).Equals(other.IdPlantilla);
            return false;
        }
        /// <summary>
        /// Obtiene un código hash para el Objeto actual.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the row id while Equals uses the template id, so hashed collections
            // will not treat equal items as the same key.
            return ReadProperty(IdProperty).GetHashCode();
        }
        #endregion

        #region Metodos

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Crea una Propiedad Dinamica
        /// </summary>
        public static PropiedadDinamica NewPropiedadDinamica(IPlantillaPropiedadDinamica plantilla)
        {

            // The template is passed as the create argument, but the shown Child_Create takes no
            // parameter and ignores it.
            return DataPortal.CreateChild<PropiedadDinamica>(plantilla);
        }

        /// <summary>
        /// Obtiene una Propiedad Dinamica
        /// </summary>
        internal static PropiedadDinamica GetPropiedadDinamica(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<PropiedadDinamica>(sdr);
        }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        private PropiedadDinamica()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Carga los valores por defecto para la Propiedad Dinamica
        /// </summary>
        protected override void Child_Create()
        {
            base.DataPortal_Create();
        }

        /// <summary>
        /// Carga la  Propiedad Dinamica desde la base de datos.
        /// </summary>
        private void Child_Fetch(SafeDataReader sdr)
        {
            LoadProperty(IdProperty, Convert.ToInt32(sdr.GetValue("prd_id")));
            LoadProperty(IdPlantillaProperty, Convert.ToInt32(sdr.GetValue("plp_id")));
            // The value is always loaded as a string, whatever type the template declares.
            LoadProperty(ValorProperty, sdr.GetString("prd_valor"));
            LoadProperty(IdRegistroProperty, Convert.ToInt32(sdr.GetValue("prd_id_registro")));
            LoadProperty(VersionRegistroProperty, Convert.ToInt32(sdr.GetValue("prd_version_registro")));
        }


        /// <summary>
        /// Crea la Propiedad Dinamica en la base de datos
        /// </summary>
        private void Child_Insert(int padre)
        {
            // The database comes from LocalContext, where the parent's save must already have put
            // it; a missing entry makes this null and the next call throws.
            using (var database = Csla.ApplicationContext.LocalContext["Database"] as Database)
            {
                using (var cmd = database.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_INS_PROPIEDAD_DINAMICA"))
                {
                    database.AddParameterWithValue(cmd, "en_plp_id", ReadProperty(IdPlantillaProperty));
                    database.AddParameterWithValue(cmd, "ec_prd_valor", ReadProperty(ValorProperty));
                    database.AddParameterWithValue(cmd, "en_prd_id_registro", padre);
                    // The insert sends the record version currently held in memory; after an
                    // insert the version is not read back.
                    database.AddParameterWithValue(cmd, "en_prd_version_registro", ReadProperty(VersionRegistroProperty));
                    database.AddParameter(cmd, "sn_id", DbType.Int32, ParameterDirection.Output);
                    database.AddParameterWithValue(cmd, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());

                    database.ExecuteNonQuery(cmd);
                    // The new id comes back through the sn_id output and replaces the id held in
                    // memory.
                    LoadProperty(IdProperty, Convert.ToInt32(database.GetOutputParameterValue(cmd, "sn_id").ToString()));
                }
            }
        }

        /// <summary>
        /// Edita la Propiedad Dinamica en la base de datos.
        /// </summary>
        private void Child_Update(int padre)
        {
            using (var database = Csla.ApplicationContext.LocalContext["Database"] as Database)
            {
                using (var cmd = database.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ACT_PROPIEDAD_DINAMICA"))
                {
                    // Clean items send nothing, so no round trip happens for unchanged properties.
                    if (IsSelfDirty)
                    {
                        database.AddParameterWithValue(cmd, "en_id", ReadProperty(IdProperty));
                        database.AddParameterWithValue(cmd, "en_plp_id", ReadProperty(IdPlantillaProperty));
                        database.AddParameterWithValue(cmd, "ec_prd_valor", ReadProperty(ValorProperty));
                        database.AddParameterWithValue(cmd, "en_prd_id_registro", padre);
                        // The version goes in and out through one parameter; the procedure checks
                        // the old value and returns the new one.
                        database.AddParameterWithValue(cmd, "en_prd_version_registro", DbType.Int32, ParameterDirection.InputOutput, ReadProperty(VersionRegistroProperty));
                        database.AddParameterWithValue(cmd, "en_sesion_id", SyllabusApplication.Instance().GetCurrentSessionId());
                        database.AddParameter(cmd, "sn_filas_afectadas", DbType.Int32, ParameterDirection.Output);
                        database.ExecuteNonQuery(cmd);

                        // Zero affected rows means the stored version no longer matched, so
                        // someone else changed the row and the update is refused.
                        int numFilasAfectadas = Convert.ToInt32(database.GetOutputParameterValue(cmd, "sn_filas_afectadas").ToString());
                        if (numFilasAfectadas == 0)
                            throw new ConcurrenciaException();

                        // The new version is stored so the next save passes the check; losing it
                        // would make every later save fail.
                        LoadProperty(VersionRegistroProperty, Convert.ToInt32(database.GetOutputParameterValue(cmd, "en_prd_version_registro")));
                    }
                }
            }
        }

        /// <summary>
        /// Elimina la Propiedad Dinamica de la bdd
        /// </summary>
        private void Child_DeleteSelf(int padre)
        {
            // The delete is keyed only by id; the parent argument is not used.
            using (var database = Csla.ApplicationContext.LocalContext["Database"] as Database)
            {
                using (var cmd = database.CreateSPCommand("PKG_ADM_PROPIEDAD_DINAMICA.PRC_ELI_PROPIEDAD_DINAMICA"))
                {
                    database.AddParameterWithValue(cmd, "en_id", ReadProperty(IdProperty));
                    database.ExecuteNonQuery(cmd);
                }
            }
        }

        #endregion
    }
}
