/*
 * Holds one classroom of a building as an editable CSLA child. Each field is a registered
 * property, and the attributes on it add validation, while the resource list is loaded only when
 * it is first read. Validation is kept current by two handlers that are wired in Initialize and
 * again after deserialization. Any property change re-checks the code, and any change inside the
 * resource list re-checks that list. For a new room, the code check asks the database through
 * GetCampoDuplicadoCmd whether the code is already taken. Factory methods build instances through
 * the data portal, either fresh or from a reader row.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Reflection;
using Csla.Server;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// EdificioAula (editable child object).<br/>
    /// This is a generated <see cref="EdificioAula"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="Nortebex.Syllabus.ConfiguracionProceso.BL.EdificioAulas"/> collection.
    /// </remarks>
    [Serializable]
    [ObjectFactory("Object=EdificioAula;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioAula: SyEditableChildBase<EdificioAula>, IVersionable
    {

        #region atributos

        /// <summary>
        /// Codigo is checked for uniqueness only while the room is new; see VerificarCodigo.
        /// </summary>
        private static PropertyInfo<String> CodigoProperty = RegisterProperty<String>(p => p.Codigo);
        [CodigoEntidad]
        [Requerido]
        public String Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        private static PropertyInfo<String> NombreProperty = RegisterProperty<String>(p => p.Nombre);
        [Requerido]
        [NombreEntidad]
        public String Nombre
        {
            get { return (GetProperty(NombreProperty)); }
            set { SetProperty(NombreProperty, value); } 
        }

        /// <summary>
        /// AulaNumero and NumeroAula are separate registered fields; Equals and VerificarNumero use
        /// AulaNumero, and only AulaNumero carries the Rango(1, 99999) attribute.
        /// </summary>
        private static PropertyInfo<int> AulaNumeroProperty = RegisterProperty<int>(p => p.AulaNumero);
        [Requerido]
        [IdentificadorEnteroValido]
        [Rango(1, 99999)]
        public int AulaNumero
        {
            get { return (GetProperty(AulaNumeroProperty)); }
            set { SetProperty(AulaNumeroProperty, value); }
        }

        private static PropertyInfo<int> NumeroAulaProperty = RegisterProperty<int>(p => p.NumeroAula);
        [Requerido]
        public int NumeroAula
        {
            get
            {
                return GetProperty(NumeroAulaProperty);
            }
            set
            {
                SetProperty(NumeroAulaProperty, value);
            }
        }

        private static PropertyInfo<int> CapacidadProperty = RegisterProperty<int>(p => p.Capacidad);
        [Requerido]
        [IdentificadorEnteroValido]
        public int Capacidad
        {
            get { return (GetProperty(CapacidadProperty)); }
            set { SetProperty(CapacidadProperty, value); }
        }

        /// <summary>
        /// The static is named AulaTipoProperty but is registered for TipoAulaId; the getter,
        /// setter and attribute rules all key on this one PropertyInfo.
        /// </summary>
        private static PropertyInfo<int> AulaTipoProperty = RegisterProperty<int>(p => p.TipoAulaId)  ;
        [Requerido]
        [IdentificadorEnteroValido]
        public int TipoAulaId
        {
            get { return (GetProperty(AulaTipoProperty)); }
            set { SetProperty(AulaTipoProperty, value); }
        }

        private static PropertyInfo<int> NumeroPisoProperty = RegisterProperty<int>(p => p.NumeroPiso);
        [Requerido]
        [IdentificadorEnteroValido]
        public int NumeroPiso
        {
            get { return (GetProperty(NumeroPisoProperty)); }
            set { SetProperty(NumeroPisoProperty, value); }
        }

        private static PropertyInfo<int> EstadoProperty = RegisterProperty<int>(p => p.Estado);
        [Requerido]
        [IdentificadorEnteroValido]
        public int Estado
        {
            get { return (GetProperty(EstadoProperty)); }
            set { SetProperty(EstadoProperty, value); }
        }

        /// <summary>
        /// VersionRegistro has no validation attribute, so any value, including 0, passes.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(p => p.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        private static PropertyInfo<AulaRecursos> RecursosProperty = RegisterProperty<AulaRecursos>(p => p.Recursos);
        [ListaNoVacia]
        public AulaRecursos Recursos
        {
            get
            {
                // On the first read, a new room gets an empty list and a saved room fetches its
                // stored resources with itself as parent; later reads return the cached field.
                // ListaNoVacia then judges that list.
                if (!FieldManager.FieldExists(RecursosProperty))
                    LoadProperty(RecursosProperty, (IsNew) ? AulaRecursos.New() : AulaRecursos.GetAulaRecursos(this));

                return GetProperty(RecursosProperty);
            }
        }

        #endregion

        #region inicio

        /// <summary>
        /// Only new objects can be equal, and they match on the same number or the same name. Two
        /// saved objects never match here; the base class's Equals(object) finds any object equal
        /// to itself.
        /// </summary>
        public override bool Equals(EdificioAula other)
        {
            return IsNew && 
                (this.AulaNumero == other.AulaNumero || this.Nombre == other.Nombre);
        }

        public override int GetHashCode()
        {
            // The hash is the Id alone, which InitializeValues loads from the room sequence.
            return this.Id;
        }

        public bool EstaUtilizada()
        {
            // Each call is a data portal round trip that asks UtlizadaAulaCmd whether this room's
            // Id is in use.
            return UtlizadaAulaCmd.Execute(Id);
        }

        protected override void Initialize()
        {
            // The base initialization runs before the two handlers are attached.
            base.Initialize();
            ChildChanged += new EventHandler<ChildChangedEventArgs>(EdificioAula_ChildChanged);
            PropertyChanged += new PropertyChangedEventHandler(EdificioAula_PropertyChanged);
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);

            // Attaches the same handlers as Initialize, so a copy rebuilt by deserialization keeps
            // re-running the code and resource rules.
            ChildChanged += new EventHandler<ChildChangedEventArgs>(EdificioAula_ChildChanged);
            PropertyChanged += new PropertyChangedEventHandler(EdificioAula_PropertyChanged);
        }

        private void EdificioAula_ChildChanged(object sender, ChildChangedEventArgs e)
        {
            // Raised when the resource list or one of its items changes, so ListaNoVacia is
            // evaluated again after resources are added or removed.
            ValidationRules.CheckRules(RecursosProperty);
        }

        protected void EdificioAula_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Every property change re-runs the Codigo rules, not only a change to Codigo. For a
            // new room with a non-empty code, this means one database lookup per change.
            ValidationRules.CheckRules(CodigoProperty);
        }

        private static bool ExisteCodigo(string codigo)
        {
            // Returns true when codigo already appears in column aul_codigo of table TSGA_AULA.
            return GetCampoDuplicadoCmd.Execute("TSGA_AULA","aul_codigo",codigo);
        }

        private static bool ExisteNumero(int id, int numero)
        {
            // Returns true when numero is already taken in the building whose Id is given.
            return ExisteNumeroAulaCmd.Execute(id, numero);
        }

        /// <summary>
        /// Builds value/text pairs for the numbers 1 through limite, returned as a plain object.
        /// For example, limite 3 gives {1,"1"},{2,"2"},{3,"3"} and limite 0 gives an empty array. A
        /// negative limite makes the array allocation throw OverflowException.
        /// </summary>
        public static object GenerarSecuenciaNumeros(int limite)
        {
            var lista = new object[limite];
            for (int i = 0; i < limite; i++)
            {
                lista[i] = new object[] { (i + 1), (i + 1) + "" };
            };
            return lista;
        }

        #endregion

        #region Reglas

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule<EdificioAula>(VerificarCodigo<EdificioAula>, CodigoProperty);
        }

        /// <summary>
        /// Saved rooms always pass. A new room passes when Codigo is null or empty (Requerido
        /// reports that case) or when the code is not found in TSGA_AULA. Otherwise it fails with
        /// Mensajes.CodigoExiste; for example, a new room whose code is already stored breaks the
        /// rule.
        /// </summary>
        private static bool VerificarCodigo<T>(T target, RuleArgs e) where T : EdificioAula
        {
            if (target.IsNew)
            {
                if (string.IsNullOrEmpty(target.Codigo))
                    return true;
                if (!ExisteCodigo(target.Codigo))
                    return true;
                e.Description = Mensajes.CodigoExiste;
                return false;
            }
            else
                return true;
        }

        private static bool VerificarNumero<T>(T target, RuleArgs e) where T : EdificioAula
        {
            // Looks for the enclosing Edificio. With no such parent the rule passes. Otherwise it
            // fails with "Numero Duplicado" when ExisteNumero reports AulaNumero as taken for that
            // building's Id.
            Edificio padre = target.GetForeParent<Edificio>();
            if (padre != null)
                if (ExisteNumero(padre.Id, target.AulaNumero))
                {
                    e.Description = "Numero Duplicado";
                    return false;
                }
            return true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="EdificioAula"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="EdificioAula"/>.</returns>
        public static EdificioAula NewEdificioAula()
        {
            // DataPortal.Create dispatches to the factory named in the ObjectFactory attribute.
            return DataPortal.Create<EdificioAula>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="EdificioAula"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="sdr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="EdificioAula"/> object.</returns>
        public static EdificioAula GetEdificioAula(SafeDataReader sdr)
        {
            // Builds the room from the current row of sdr as a child fetch, so the caller must
            // position the reader first.
            return DataPortal.FetchChild<EdificioAula>(sdr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdificioAula"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private EdificioAula()
        {
            // Prevent direct creation
        }
        #endregion

        private void InitializeValues()
        {
            // DataPortal_Create runs before the generated values are loaded.
            DataPortal_Create();
            // One call to CodigoAula supplies both values. For example, sequence 42 gives Id 42
            // and Codigo "_42". LoadProperty sets them without running rules or raising
            // PropertyChanged, so the uniqueness check does not run here.
            var codigoGenerado = GenerarCodigoAutomatico.CodigoAula();
            LoadProperty(IdProperty, codigoGenerado.secuencia);
            LoadProperty(CodigoProperty, codigoGenerado.codigoGenerado);
        }
    }
}
