/*
 * Criteria object for a CSLA query page that holds five filter values, each stored through a
 * static registered PropertyInfo and accessed with GetProperty and SetProperty. Initialize
 * subscribes a handler so that any property change rechecks the rules of all five properties.
 * AddBusinessRules attaches one shared rule method to four of them. Instances come only from the
 * NewProgramaAcademicoReconocimientoCriteriaPag factory, which goes through DataPortal.Create.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base; 
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Csla;
using Csla.Validation;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla;
using PropiedadIndexToEdit = Csla.Core.IPropertyInfo;

namespace Nortebex.Syllabus.Nucleo.BL
{
    ///<summary>
    /// ProgramaAcademicoReconocimientoCriteria (Criteria Page) - Criteria Editable
    ///</summary>
    /// <remarks>
    /// NewProgramaAcademicoReconocimientoCriteriaPag, ProgramaAcademicoReconocimientoCriteriaPag
    /// </remarks>
    [Serializable()]
    public class ProgramaAcademicoReconocimientoCriteria : SyCriteriaBase<ProgramaAcademicoReconocimientoCriteria>
    {
        #region Business Methods

        /// <summary>
        /// Static and registered once per type; the string passed to PropertyInfo is the name CSLA
        /// reports in PropertyChanged, so it must stay the same as the property name.
        /// </summary>
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(new PropertyInfo<string>("Nombre"));
        [NombreEntidadAttribute]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            // SetProperty stores the value in the CSLA field manager and raises PropertyChanged
            // when the value differs, which runs the handler wired in Initialize.
            set { SetProperty(NombreProperty, value); }
        }

        private static PropertyInfo<int> NivelAcademicoIdProperty = RegisterProperty<int>(new PropertyInfo<int>("NivelAcademicoId"));
        public int NivelAcademicoId
        {
            get { return GetProperty(NivelAcademicoIdProperty); }
            set { SetProperty(NivelAcademicoIdProperty, value); }
        }

        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(new PropertyInfo<string>("Codigo"));
        [CodigoEntidadAttribute]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        private static PropertyInfo<int> UnidadAcademicaIdProperty = RegisterProperty<int>(new PropertyInfo<int>("UnidadAcademicaId"));
        [Requerido]
        [IdentificadorEnteroValido]
        public int UnidadAcademicaId
        {
            get { return GetProperty(UnidadAcademicaIdProperty); }
            set { SetProperty(UnidadAcademicaIdProperty, value); }
        }

        /// <summary>
        /// The property and its registered string both use the spelling ModadlidadId, so callers
        /// and bindings have to use that spelling as well.
        /// </summary>
        private static PropertyInfo<int> ModadlidadIdProperty = RegisterProperty<int>(new PropertyInfo<int>("ModadlidadId"));
        public int ModadlidadId
        {
            get { return GetProperty(ModadlidadIdProperty); }
            set { SetProperty(ModadlidadIdProperty, value); }
        }

        #region Overrides
        protected override void Initialize()
        {
            base.Initialize();
            // Wiring the handler in Initialize, after base.Initialize, attaches it to each
            // instance the data portal builds.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ProgramaAcademicoReconocimientoCriteria_PropertyChanged);
        }

        /// <summary>
        /// Vuelve a verificar las reglas de todos los criterios cuando cambia una propiedad
        /// </summary>
        protected void ProgramaAcademicoReconocimientoCriteria_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Every property is rechecked on any change, not just the one that changed, so a rule
            // that reads several fields is re-evaluated when any one of them is edited;
            // NivelAcademicoId is rechecked too, although no rule is added for it here.
            ValidationRules.CheckRules(NombreProperty); 
            ValidationRules.CheckRules(NivelAcademicoIdProperty); 
            ValidationRules.CheckRules(CodigoProperty); 
            ValidationRules.CheckRules(UnidadAcademicaIdProperty); 
            ValidationRules.CheckRules(ModadlidadIdProperty); 
        }
        #endregion

        #region Validations

        protected override void AddBusinessRules()
        {
            #region Business Rules

            // Base rules are registered first, and these four are added after them.
            base.AddBusinessRules();

            // The same generic method is registered separately for each property, so CheckRules on
            // any one of these properties runs it for that property.
            ValidationRules.AddRule<ProgramaAcademicoReconocimientoCriteria>(ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoReconocimientoCriteria>, NombreProperty);
            ValidationRules.AddRule<ProgramaAcademicoReconocimientoCriteria>(ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoReconocimientoCriteria>, CodigoProperty);
            ValidationRules.AddRule<ProgramaAcademicoReconocimientoCriteria>(ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoReconocimientoCriteria>, UnidadAcademicaIdProperty);
            ValidationRules.AddRule<ProgramaAcademicoReconocimientoCriteria>(ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoReconocimientoCriteria>, ModadlidadIdProperty);
            #endregion
        }

        /// <summary>
        /// Valida que se haya ingresado un criterio de consulta
        /// </summary>
        private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, RuleArgs e) where T : ProgramaAcademicoReconocimientoCriteria
        {
            // Returns true for every target and argument, so the four rules registered with this
            // method never report a broken rule.
            return true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Create a new object.
        /// </summary>
        /// <returns>A reference to the created object.</returns>
        /// <remarks>
        /// Esta operación en la pagina ProgramaAcademicoReconocimientoCriteriaPag (pestaña pagina)
        /// </remarks>
        public static ProgramaAcademicoReconocimientoCriteria NewProgramaAcademicoReconocimientoCriteriaPag()
        {            
            // The data portal builds the instance through the private constructor below and runs
            // Initialize and the rule setup before returning it.
            return DataPortal.Create<ProgramaAcademicoReconocimientoCriteria>();
        }

        private ProgramaAcademicoReconocimientoCriteria() { }
        #endregion

        #region Methods

        #endregion
        #endregion
    }
}
