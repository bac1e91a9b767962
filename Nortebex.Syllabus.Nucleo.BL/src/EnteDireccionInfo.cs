using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
using System;
using System.Reflection;
using Csla;
using Csla.Data;

    /// <summary>
    /// EnteDireccionInfo (read only object).<br/>
    /// This is a generated <see cref="EnteDireccionInfo"/> business object.
    /// </summary>
    [Serializable]
    public class EnteDireccionInfo : ReadOnlyBase<EnteDireccionInfo>
    {
        #region Business Methods

        /// <summary>
        /// Maintains metadata about <see cref="Id"/> property.
        /// </summary>
        private static PropertyInfo<System.Int32> IdProperty = RegisterProperty<System.Int32>(new PropertyInfo<System.Int32>("Id", "Id"));
        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>
        public int Id
        {
            // Every property here is read-only to callers. Values are loaded by the child fetch
            // from the data reader.
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Tipo"/> property.
        /// </summary>
        private static PropertyInfo<System.String> TipoProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Tipo", "Tipo"));
        /// <summary>
        /// Gets the Tipo.
        /// </summary>
        /// <value>The Tipo.</value>
        public string Tipo
        {
            get { return GetProperty(TipoProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Pais"/> property.
        /// </summary>
        private static PropertyInfo<System.String> PaisProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Pais", "Pais"));
        /// <summary>
        /// Gets the Pais.
        /// </summary>
        /// <value>The Pais.</value>
        public string Pais
        {
            get { return GetProperty(PaisProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Provincia"/> property.
        /// </summary>
        private static PropertyInfo<System.String> ProvinciaProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Provincia", "Provincia"));
        /// <summary>
        /// Gets the Provincia.
        /// </summary>
        /// <value>The Provincia.</value>
        public string Provincia
        {
            get { return GetProperty(ProvinciaProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Canton"/> property.
        /// </summary>
        private static PropertyInfo<System.String> CantonProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Canton", "Canton"));
        /// <summary>
        /// Gets the Canton.
        /// </summary>
        /// <value>The Canton.</value>
        public string Canton
        {
            get { return GetProperty(CantonProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Ciudad"/> property.
        /// </summary>
        private static PropertyInfo<System.String> CiudadProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Ciudad", "Ciudad"));
        /// <summary>
        /// Gets the Ciudad.
        /// </summary>
        /// <value>The Ciudad.</value>
        public string Ciudad
        {
            get { return GetProperty(CiudadProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Parroquia"/> property.
        /// </summary>
        private static PropertyInfo<System.String> ParroquiaProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Parroquia", "Parroquia"));
        /// <summary>
        /// Gets the Parroquia.
        /// </summary>
        /// <value>The Parroquia.</value>
        public string Parroquia
        {
            get { return GetProperty(ParroquiaProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="CallePrincipal"/> property.
        /// </summary>
        private static PropertyInfo<System.String> CallePrincipalProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("CallePrincipal", "CallePrincipal"));
        /// <summary>
        /// Gets the CallePrincipal.
        /// </summary>
        /// <value>The CallePrincipal.</value>
        public string CallePrincipal
        {
            get { return GetProperty(CallePrincipalProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="CalleSecundaria"/> property.
        /// </summary>
        private static PropertyInfo<System.String> CalleSecundariaProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("CalleSecundaria", "CalleSecundaria"));
        /// <summary>
        /// Gets the CalleSecundaria.
        /// </summary>
        /// <value>The CalleSecundaria.</value>
        public string CalleSecundaria
        {
            get { return GetProperty(CalleSecundariaProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Barrio"/> property.
        /// </summary>
        private static PropertyInfo<System.String> BarrioProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Barrio", "Barrio"));
        /// <summary>
        /// Gets the Barrio.
        /// </summary>
        /// <value>The Barrio.</value>
        public string Barrio
        {
            get { return GetProperty(BarrioProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Edificio"/> property.
        /// </summary>
        private static PropertyInfo<System.String> EdificioProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Edificio", "Edificio"));
        /// <summary>
        /// Gets the Edificio.
        /// </summary>
        /// <value>The Edificio.</value>
        public string Edificio
        {
            get { return GetProperty(EdificioProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Piso"/> property.
        /// </summary>
        private static PropertyInfo<System.Int32> PisoProperty = RegisterProperty<System.Int32>(new PropertyInfo<System.Int32>("Piso", "Piso"));
        /// <summary>
        /// Gets the Piso.
        /// </summary>
        /// <value>The Piso.</value>
        public int Piso
        {
            // Piso is an int, unlike the other address parts, which are strings.
            get { return GetProperty(PisoProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Departamento"/> property.
        /// </summary>
        private static PropertyInfo<System.String> DepartamentoProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Departamento", "Departamento"));
        /// <summary>
        /// Gets the Departamento.
        /// </summary>
        /// <value>The Departamento.</value>
        public string Departamento
        {
            get { return GetProperty(DepartamentoProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Oficina"/> property.
        /// </summary>
        private static PropertyInfo<System.String> OficinaProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Oficina", "Oficina"));
        /// <summary>
        /// Gets the Oficina.
        /// </summary>
        /// <value>The Oficina.</value>
        public string Oficina
        {
            get { return GetProperty(OficinaProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Referencia"/> property.
        /// </summary>
        private static PropertyInfo<System.String> ReferenciaProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Referencia", "Referencia"));
        /// <summary>
        /// Gets the Referencia.
        /// </summary>
        /// <value>The Referencia.</value>
        public string Referencia
        {
            get { return GetProperty(ReferenciaProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Numero"/> property.
        /// </summary>
        private static PropertyInfo<System.String> NumeroProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Numero", "Numero"));
        /// <summary>
        /// Gets the Numero.
        /// </summary>
        /// <value>The Numero.</value>
        public string Numero
        {
            get { return GetProperty(NumeroProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="ZonaResidencia"/> property.
        /// </summary>
        private static PropertyInfo<System.String> ZonaResidenciaProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("ZonaResidencia", "ZonaResidencia"));
        /// <summary>
        /// Gets the ZonaResidencia.
        /// </summary>
        /// <value>The ZonaResidencia.</value>
        public string ZonaResidencia
        {
            get { return GetProperty(ZonaResidenciaProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Telefono"/> property.
        /// </summary>
        private static PropertyInfo<EnteTelefonoInfo> TelefonoProperty = RegisterProperty<EnteTelefonoInfo>(new PropertyInfo<EnteTelefonoInfo>("Telefono", "Telefono"));
        /// <summary>
        /// Gets the Telefono.
        /// </summary>
        /// <value>The Telefono.</value>
        public EnteTelefonoInfo Telefono
        {
            // The phone is a nested read-only object, not a string, so it may be null when the
            // address has none.
            get { return GetProperty(TelefonoProperty); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Calles"/> property.
        /// </summary>
        private static PropertyInfo<System.String> CallesProperty = RegisterProperty<System.String>(new PropertyInfo<System.String>("Calles", "Calles"));
        /// <summary>
        /// Gets the Calles.
        /// </summary>
        /// <value>The Calles.</value>
        public string Calles
        {
            // Kept separate from CallePrincipal and CalleSecundaria.
            get { return GetProperty(CallesProperty); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds one item from the current row of a reader that the parent list already owns. The
        /// reader must stay open and positioned on that row.
        /// </summary>
        internal static EnteDireccionInfo GetEnteDireccionInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<EnteDireccionInfo>(childData);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EnteDireccionInfo"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private EnteDireccionInfo()
        {
            // Use factory methods and do not use direct creation.
        }

        #endregion
    }
}
