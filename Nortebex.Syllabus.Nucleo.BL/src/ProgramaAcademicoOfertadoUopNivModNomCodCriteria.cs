using System;
using System.ComponentModel;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Validations;
using Csla.Validation;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Criterio de búsqueda de los programas académicos ofertados.
    /// </summary>
    [Serializable]
    public class ProgramaAcademicoOfertadoUopNivModNomCodCriteria : SyCriteriaBase<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>
    {

        /// <summary>
        /// Propiedad nombre del programa.
        /// </summary>
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);

        /// <summary>
        /// Propiedad id del nivel académico
        /// </summary>
        private static PropertyInfo<int> NivelAcademicoIdProperty = RegisterProperty<int>(c => c.NivelAcademicoId);

        /// <summary>
        /// Propiedad código del programa
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);

        /// <summary>
        /// Propiedad id de la unidad académica
        /// </summary>
        private static PropertyInfo<int> UnidadAcademicaIdProperty = RegisterProperty<int>(c => c.UnidadAcademicaId);

        /// <summary>
        /// Identificador de la modalidad.
        /// </summary>
        private static PropertyInfo<int> ModadlidadIdProperty = RegisterProperty<int>(c => c.ModadlidadId);

        /// <summary>
        /// Identificador del periodo académico.
        /// </summary>
        private static PropertyInfo<int?> PeriodoAcademicoIdProperty = RegisterProperty<int?>(c => c.PeriodoAcademicoId); 

        #region "Propiedades"

        /// <summary>
        /// Propiedad nombre del programa.
        /// </summary>
        [NombreEntidad]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Propiedad id del nivel académico
        /// </summary>
        public int NivelAcademicoId
        {
            get { return GetProperty(NivelAcademicoIdProperty); }
            set { SetProperty(NivelAcademicoIdProperty, value); }
        }

        /// <summary>
        /// Propiedad código del programa
        /// </summary>
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        /// <summary>
        /// Propiedad id de la unidad académica
        /// </summary>
        public int UnidadAcademicaId
        {
            get { return GetProperty(UnidadAcademicaIdProperty); }
            set { SetProperty(UnidadAcademicaIdProperty, value); }
        }

        /// <summary>
        /// Identificador de la modalidad.
        /// </summary>
        public int ModadlidadId
        {
            get { return GetProperty(ModadlidadIdProperty); }
            set { SetProperty(ModadlidadIdProperty, value); }
        }

        /// <summary>
        /// Identificador del periodo académico.
        /// </summary>
        public int? PeriodoAcademicoId
        {
            get { return GetProperty(PeriodoAcademicoIdProperty); }
            set { SetProperty(PeriodoAcademicoIdProperty, value); }
        }

        #endregion

        #region Reglas de Negocio

        protected override void Initialize()
        {
            base.Initialize();

            // The handler is subscribed after base initialization, so every property change
            // rechecks the criteria fields.
            PropertyChanged += new PropertyChangedEventHandler(ProgramaAcademicoOfertadoUopNivModNomCodCriteria_PropertyChanged);
        }

        protected void ProgramaAcademicoOfertadoUopNivModNomCodCriteria_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Any change rechecks all of these fields together, so a rule that depends on several
            // fields refreshes on each of them. PeriodoAcademicoId is not in this list.
            ValidationRules.CheckRules(NombreProperty);
            ValidationRules.CheckRules(NivelAcademicoIdProperty);
            ValidationRules.CheckRules(CodigoProperty);
            ValidationRules.CheckRules(UnidadAcademicaIdProperty);
            ValidationRules.CheckRules(ModadlidadIdProperty);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // The same rule is attached to four properties, so its result shows on each of those
            // fields.
            ValidationRules.AddRule<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>(ValidaObligaSeleccionarUnCriterio, NombreProperty);
            ValidationRules.AddRule<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>(ValidaObligaSeleccionarUnCriterio, CodigoProperty);
            ValidationRules.AddRule<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>(ValidaObligaSeleccionarUnCriterio, UnidadAcademicaIdProperty);
            ValidationRules.AddRule<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>(ValidaObligaSeleccionarUnCriterio, ModadlidadIdProperty);
        }



        /// <summary>
        /// As written, this always returns true, so it never breaks.
        /// </summary>
        private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, RuleArgs e) where T : ProgramaAcademicoOfertadoUopNivModNomCodCriteria
        {
            return true;
        }
        #endregion

        #region FactoryMethods
        /// <summary>
        /// Factory method. Crea un nuevo objeto.
        /// </summary>
        public static ProgramaAcademicoOfertadoUopNivModNomCodCriteria NewProgramaAcademicoOfertadoUopNivModNomCodCriteriaPag()
        {
            // The object is created through the data portal so the criteria initialize and
            // subscribe to their own changes.
            return DataPortal.Create<ProgramaAcademicoOfertadoUopNivModNomCodCriteria>();
        }

        #endregion

        /// <summary>
        /// Constructor. Se añaden propiedades de la clase BusinessBase para mejorar velocidad
        /// </summary>
        private ProgramaAcademicoOfertadoUopNivModNomCodCriteria()
        { 

        }
    }
}
