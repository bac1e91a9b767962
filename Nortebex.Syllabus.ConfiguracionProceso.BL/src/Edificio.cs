/*
 * Edits a single building record as a CSLA editable root object. It holds the building's fields,
 * lazily loads its classrooms, and checks them with validation rules. Several of these rules call
 * database commands: one checks that a new building's code is unique, and others check that its
 * number and name are unique within the chosen campus. Another rule checks that the classroom
 * count does not exceed NumeroAulas. Event handlers wired in Initialize and OnDeserialized re-run
 * these rules whenever a property or a child classroom changes. Instances are created or fetched
 * only through the DataPortal factory methods, which the ObjectFactory attribute routes to the
 * named factory.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Server;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;


namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Edificio
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=Edificio;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class Edificio : SyEditableRootBase<Edificio>, IVersionable
    {
        #region Propiedades

        /// <summary>
        /// The code is checked only by the VerificarCodigo rule, and only while the object is new;
        /// for existing buildings the uniqueness of the code is not re-validated.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        /// <summary>
        /// Obtiene o establece el CODIGO del Edificio
        /// </summary>
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }


        private static PropertyInfo<string> NombreEdificioProperty = RegisterProperty<string>(p => p.NombreEdificio);
        /// <summary>
        /// Obtiene o establece el nombre del Edificio
        /// </summary>
        [Requerido]
        [NombreEntidad]
        public string NombreEdificio
        {
            get { return GetProperty(NombreEdificioProperty); }
            set { SetProperty(NombreEdificioProperty, value); }
        }


        private static PropertyInfo<int> TipoSedeIdProperty = RegisterProperty<int>(p => p.TipoSedeId);
        /// <summary>
        /// Obtiene o establece el id del tipo de Sede
        /// </summary>
        public int TipoSedeId
        {
            get { return GetProperty(TipoSedeIdProperty); }
            set { SetProperty(TipoSedeIdProperty, value); }
        }


        private static PropertyInfo<string> TipoSedeNombreProperty = RegisterProperty<string>(p => p.TipoSedeNombre);
        /// <summary>
        /// Obtiene o establece el tipo de sede
        /// </summary>
        public string TipoSedeNombre
        {
            get { return GetProperty(TipoSedeNombreProperty); }
            set { SetProperty(TipoSedeNombreProperty, value); }
        }


        /// <summary>
        /// Both per-campus uniqueness rules are attached to this property, not to Numero or
        /// NombreEdificio, so their broken-rule messages appear on SedeId.
        /// </summary>
        private static PropertyInfo<int> SedeIdProperty = RegisterProperty<int>(p => p.SedeId);
        /// <summary>
        /// Obtiene o establece el id de la sede
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int SedeId
        {
            get { return GetProperty(SedeIdProperty); }
            set { SetProperty(SedeIdProperty, value); }
        }


        private static PropertyInfo<string> SedeNombreProperty = RegisterProperty<string>(p => p.SedeNombre);
        /// <summary>
        /// Obtiene o establece el nombre de la sede
        /// </summary>
        public string SedeNombre
        {
            get { return GetProperty(SedeNombreProperty); }
            set { SetProperty(SedeNombreProperty, value); }
        }

        /// <summary>
        /// A value of 0 fails the Rango(1, 9999) check but makes VerificaNumeroSedeEdificio skip
        /// its database lookup.
        /// </summary>
        private static PropertyInfo<int> NumeroProperty = RegisterProperty<int>(p => p.Numero);
        /// <summary>
        /// Obtiene o establece el Numero del Edificio
        /// </summary>
        [Requerido]
        [Rango(1, 9999)]
        public int Numero
        {
            get { return GetProperty(NumeroProperty); }
            set { SetProperty(NumeroProperty, value); }
        }


        private static PropertyInfo<int> PisosProperty = RegisterProperty<int>(p => p.Pisos);
        /// <summary>
        /// Obtiene o establece el numero de Pisos del Edificio
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int Pisos
        {
            get { return GetProperty(PisosProperty); }
            set { SetProperty(PisosProperty, value); }
        }

        /// <summary>
        /// This acts as the upper limit for Aulas.Count in VerificaListaAulas; for example,
        /// NumeroAulas = 3 with four classrooms in the list breaks that rule.
        /// </summary>
        private static PropertyInfo<int> NumeroAulasProperty = RegisterProperty<int>(p => p.NumeroAulas);
        /// <summary>
        /// Obtiene o establece el NumeroAulas 
        /// </summary>
        [Requerido]
        [Rango(1, 99999)]
        public int NumeroAulas
        {
            get { return GetProperty(NumeroAulasProperty); }
            set { SetProperty(NumeroAulasProperty, value); }
        }


        private static PropertyInfo<int> ResponsableIdProperty = RegisterProperty<int>(p => p.ResponsableId);
        /// <summary>
        /// Obtiene o establece el Id del Responsable 
        /// </summary>
        [Requerido]
        [IdentificadorEnteroValido]
        public int ResponsableId
        {
            get { return GetProperty(ResponsableIdProperty); }
            set { SetProperty(ResponsableIdProperty, value); }
        }


        private static PropertyInfo<string> ResponsableProperty = RegisterProperty<string>(p => p.Responsable);
        /// <summary>
        /// Obtiene o establece el Responsable 
        /// </summary>
        [Requerido]
        public string Responsable
        {
            get { return GetProperty(ResponsableProperty); }
            set { SetProperty(ResponsableProperty, value); }
        }


        private static PropertyInfo<bool> EditadoProperty = RegisterProperty<bool>(p => p.Editado);
        /// <summary>
        /// Obtiene o establece el Editado 
        /// </summary>
        public bool Editado
        {
            get { return GetProperty(EditadoProperty); }
            set { SetProperty(EditadoProperty, value); }
        }

        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }


        /// <summary>
        /// The classroom list is kept in the field manager only after its first access, so it is
        /// never loaded until something reads Aulas.
        /// </summary>
        private static PropertyInfo<EdificioAulas> AulasProperty = RegisterProperty<EdificioAulas>(c => c.Aulas);
        /// <summary>
        /// Obtiene las aulas del edificio
        /// </summary>
        [ListaNoVacia]
        public EdificioAulas Aulas
        {
            get
            {
                // The FieldExists guard means the list is built once per object. A new building
                // gets an empty list, and a saved one fetches its classrooms by passing this
                // object as the parent.
                if (!FieldManager.FieldExists(AulasProperty))
                    LoadProperty(AulasProperty, this.IsNew ? EdificioAulas.NewEdificioAulas() : EdificioAulas.GetEdificioAulas(this));
                return GetProperty(AulasProperty);
            }
        }
        #endregion

        #region Otros Atributos

        /// <summary>
        /// Obtiene valor que indica si el Codigo ya existe
        /// </summary>
        public bool ExisteCodigo
        {
            get
            {
                // Every read of this property runs a database command against the building table's
                // code column with the current, unvalidated code, so it is not cached between
                // calls.
                return GetCampoDuplicadoCmd.Execute(
                    "TSGA_EDIFICIO",
                    "edi_codigo", ReadProperty(CodigoProperty));
            }
        }

        public bool VerificarSiYaExisteNumeroEdificioEnSede
        {
            get
            {
                // An Id of 0 or less, as on a record not yet saved, is sent to the command as null
                // rather than as a number.
                int? ID = ReadProperty(IdProperty) <= 0 ? null : new int?(ReadProperty(IdProperty));
                return ExisteNumeroEdificioEnLaSedeCmd.Execute(ID,ReadProperty(NumeroProperty),ReadProperty(SedeIdProperty));
            }
        }

        public bool VerificarSiYaExisteNombreEdificioEnSede
        {
            get
            {
                // Like the number check above, this passes null for an unsaved Id together with
                // the current name and campus id.
                int? ID = ReadProperty(IdProperty) <= 0 ? null : new int?(ReadProperty(IdProperty));
                return ExisteNombreEdificioSedeCmd.Execute(ID, ReadProperty(NombreEdificioProperty), ReadProperty(SedeIdProperty));
            }
        }
        #endregion


        #region Metodos
        /// <summary>
        /// Verifica si el edificio está siendo utilizado en otros procesos
        /// </summary>
        /// <returns>Valor que indica si el edificio está utilizado</returns>
        public bool EstaUtilizado()
        {
            // This asks a command, using only the building's Id, whether other records use the
            // building; nothing on the object changes.
            return UtilizadoEdificioCmd.Execute(this.Id);
        }

        #region Overrides

        protected override void Initialize()
        {
            base.Initialize();
            // This handler keeps the classroom-count rule in step with additions and removals in
            // the Aulas list.
            ChildChanged += EdificioAula_ChildChanged;
            // Any property change re-runs the rules listed in Edificio_PropertyChanged.
            PropertyChanged += Edificio_PropertyChanged;
        }

        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Event subscriptions do not travel with the serialized object, so ChildChanged is
            // attached again here after deserialization; PropertyChanged is not re-subscribed in
            // this method.
            base.OnDeserialized(context);
            //Suscribir al evento que determinará la validación de la lista de aulas
            ChildChanged += EdificioAula_ChildChanged;
        }

        /// <summary>
        /// A child change, such as adding or editing a classroom, re-checks only the Aulas rule.
        /// </summary>
        private void EdificioAula_ChildChanged(object sender, ChildChangedEventArgs e)
        {
            //verificar la regla de la lista de aulas
            ValidationRules.CheckRules(AulasProperty);
        }

        protected void Edificio_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // This runs on every property change, not only for the four listed properties. Because
            // the uniqueness rules sit on SedeId and are linked to Numero and NombreEdificio as
            // bidirectional dependents, a single edit can issue the uniqueness commands more than
            // once.
            ValidationRules.CheckRules(NumeroAulasProperty);
            ValidationRules.CheckRules(SedeIdProperty);
            ValidationRules.CheckRules(NumeroProperty);
            ValidationRules.CheckRules(NombreEdificioProperty);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule<Edificio>(VerificarCodigo<Edificio>, CodigoProperty);
            ValidationRules.AddRule<Edificio>(VerificaNumeroSedeEdificio<Edificio>, SedeIdProperty);
            ValidationRules.AddRule<Edificio>(VerificaNombreSedeEdificio<Edificio>, SedeIdProperty);

            // The true argument makes the dependency bidirectional: checking SedeId re-checks
            // Numero, and checking Numero re-checks SedeId. The same holds for NombreEdificio on
            // the next line.
            ValidationRules.AddDependentProperty(SedeIdProperty, NumeroProperty, true);
            ValidationRules.AddDependentProperty(SedeIdProperty, NombreEdificioProperty, true);
            ValidationRules.AddRule<Edificio>(VerificaListaAulas<Edificio>, AulasProperty);
        }
        #region Reglas de Negocio
        /// <summary>
        /// This rule passes for existing objects, and for new ones with an empty code. It fails
        /// only when a new building's code is already present in the table.
        /// </summary>
        private static bool VerificarCodigo<T>(T target, RuleArgs e) where T : Edificio
        {
            if (target.IsNew)
            {
                if (string.IsNullOrEmpty(target.Codigo))
                    return true;
                if (!target.ExisteCodigo)
                    return true;
                e.Description = Mensajes.CodigoExiste;
                return false;
            }
            return true;
        }
        private static bool VerificaNumeroSedeEdificio<T>(T target, RuleArgs e) where T : Edificio
        {
            // A campus or number of 0 is treated as not yet entered, so no query runs; the
            // Requerido and Rango rules report those cases instead.
            if (target.SedeId == 0||target.Numero==0)
                return true;
            // For example, with SedeId = 5 and Numero = 12, if the command reports that 12 is
            // already used in campus 5, this rule fails with EdificioYaExiste.
            if (target.VerificarSiYaExisteNumeroEdificioEnSede)
            {
                e.Description = Mensajes.EdificioYaExiste;
                return false;
            }
            return true;
        }
        private static bool VerificaNombreSedeEdificio<T>(T target, RuleArgs e) where T : Edificio
        {
            // This skips the check until both the campus and a non-empty name are present. On a
            // duplicate, it reports the same EdificioYaExiste message as the number rule.
            if (target.SedeId == 0 || string.IsNullOrEmpty(target.NombreEdificio))
                return true;
            if (target.VerificarSiYaExisteNombreEdificioEnSede)
            {
                e.Description = Mensajes.EdificioYaExiste;
                return false;
            }
            return true;
        }

        private static bool VerificaListaAulas<T>(T target, RuleArgs e) where T : Edificio
        {
            // Reading Aulas here can trigger the lazy load, which fetches the classrooms of a
            // saved building. ReadProperty reads the limit directly, without going through the
            // property's getter.
            if (target.Aulas.Count > target.ReadProperty(NumeroAulasProperty))
            {
                e.Description = Mensajes.NumeroAulas;
                return false;
            }
            return true;
        }

        #endregion

        #endregion

        #region Factory Methods

        /// <summary>
        /// Método estatico que obtiene una nueva instancia de Edificio
        /// </summary>
        /// <returns>nueva instancia de Edificio</returns>
        public static Edificio NewEdificio()
        {
            // The creation goes through the DataPortal, so the factory named in ObjectFactory
            // builds the new instance.
            return DataPortal.Create<Edificio>();
        }


        /// <summary>
        /// Método estatico que obtiene una instancia de Edificio filtrado por Id
        /// </summary>
        /// <param name="id">Parametro por el cual se filtrará el Edificio</param>
        /// <returns>Edificio que se desea obtener</returns>
        public static Edificio GetEdificio(int id)
        {
            // This fetches by Id, wrapped in a SingleCriteria and handled by the same object
            // factory.
            return DataPortal.Fetch<Edificio>(new SingleCriteria<Edificio, int>(id));
        }
        #endregion
        /// <summary>
        /// DataPortal_Create runs first, and then the generated sequence and code overwrite Id and
        /// Codigo. LoadProperty sets them without raising PropertyChanged, so the rules handler
        /// does not run for these two values.
        /// </summary>
        private void InitializeValues()
        {
            DataPortal_Create();
            GenerarCodigoAutomatico Codigo = GenerarCodigoAutomatico.CodigoEdificio();
            LoadProperty(IdProperty, Codigo.secuencia);
            LoadProperty(CodigoProperty, Codigo.codigoGenerado);
        }
        /// <summary>
        /// This constructor is private, so instances can only be made through the static factories
        /// and the DataPortal.
        /// </summary>
        private Edificio() { /* require use of factory methods */ }

        #endregion
    }
}
