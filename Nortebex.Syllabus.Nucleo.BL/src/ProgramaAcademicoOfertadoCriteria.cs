/*
 * Search criteria for an offered academic program: optional id, code, optional academic period id
 * and a label id. One rule, attached to both Id and Codigo, marks the criteria broken with
 * Mensajes.CriteriaInvalida unless an id or a code is present. Every property change reruns the
 * rule for both, so filling either one clears the error shown on the other.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Validation;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System.ComponentModel;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// La clase ProgramaAcademicoOfertadoCriteria contiene los criterios de búsqueda de un programa académico ofertado.
    /// </summary>
    [Serializable()]
    public class ProgramaAcademicoOfertadoCriteria : SyCriteriaBase<ProgramaAcademicoOfertadoCriteria>
    {
        #region regiondesc Business Methods

        private static PropertyInfo<int?> IdProperty = RegisterProperty<int?>(new PropertyInfo<int?>("Id", "@Id"));
        public int? Id
        {
            get { return GetProperty<int?>(IdProperty); }
            set { SetProperty<int?>(IdProperty, value); }
        }

        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(new PropertyInfo<string>("Codigo", "@Codigo"));
        [CodigoEntidad()]
        public string Codigo
        {
            get { return GetProperty<string>(CodigoProperty); }
            set { SetProperty<string>(CodigoProperty, value); }
        }

        private static PropertyInfo<int?> PeriodoAcademicoIdProperty = RegisterProperty<int?>(new PropertyInfo<int?>("PeriodoAcademicoId", "@PeriodoAcademicoId"));
        public int? PeriodoAcademicoId
        {
            get { return GetProperty<int?>(PeriodoAcademicoIdProperty); }
            set { SetProperty<int?>(PeriodoAcademicoIdProperty, value); }
        }

        /// <summary>
        /// Non-nullable, so it defaults to 0, and it plays no part in the rule that requires a
        /// criterion.
        /// </summary>
        private static PropertyInfo<int> OfertaEtiquetaIdProperty = RegisterProperty<int>(new PropertyInfo<int>("OfertaEtiquetaId", "@OfertaEtiquetaId"));
        public int OfertaEtiquetaId
        {
            get { return GetProperty<int>(OfertaEtiquetaIdProperty); }
            set { SetProperty<int>(OfertaEtiquetaIdProperty, value); }
        }

        /// <summary>
        /// Hooks the handler after base initialization; without it, a rule broken on Id would stay
        /// broken after only Codigo was set.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            PropertyChanged += new PropertyChangedEventHandler(ProgramaAcademicoOfertadoCriteria_PropertyChanged);
        }

        /// <summary>
        /// Ignores which property changed. Any change, including PeriodoAcademicoId or
        /// OfertaEtiquetaId, reruns the rule on both Id and Codigo.
        /// </summary>
        protected void ProgramaAcademicoOfertadoCriteria_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            ValidationRules.CheckRules(IdProperty);
            ValidationRules.CheckRules(CodigoProperty);
        }

        #endregion

        #region regiondesc Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The same rule is on two properties, so the message appears on both fields at once.
            ValidationRules.AddRule<ProgramaAcademicoOfertadoCriteria>(new RuleHandler<ProgramaAcademicoOfertadoCriteria, RuleArgs>(ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoOfertadoCriteria>), IdProperty);
            ValidationRules.AddRule<ProgramaAcademicoOfertadoCriteria>(new RuleHandler<ProgramaAcademicoOfertadoCriteria, RuleArgs>(ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoOfertadoCriteria>), CodigoProperty);
        }

        /// <summary>
        /// Example: Id null and Codigo null returns false with the message; Id 5 and Codigo null,
        /// or Id null and Codigo set, returns true. For Codigo, only null counts as missing.
        /// </summary>
        private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, RuleArgs e) where T : ProgramaAcademicoOfertadoCriteria
        {
            int? id = target.ReadProperty<int?>(IdProperty);
            if (!id.HasValue && target.ReadProperty<string>(CodigoProperty) == null)
            {
                e.Description = Mensajes.CriteriaInvalida;
                return false;
            }
            return true;
        }

        #endregion

        #region regiondesc Factory Methods

        /// <summary>
        /// The private constructor makes the data portal the only way to create one.
        /// </summary>
        public static ProgramaAcademicoOfertadoCriteria New()
        {
            return DataPortal.Create<ProgramaAcademicoOfertadoCriteria>();
        }

        #endregion

        #region regiondesc Constructors

        private ProgramaAcademicoOfertadoCriteria() { ; }

        #endregion
    }
}
