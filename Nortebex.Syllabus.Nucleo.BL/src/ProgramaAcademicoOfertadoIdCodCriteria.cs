/*
 * Criteria object holding ProgramaAcademicoId, Codigo and an optional PeriodoAcademicoId, with a
 * rule that at least one of the first two is filled in. The same rule is attached to both
 * properties, and a PropertyChanged handler rechecks both after any change so their broken-rule
 * state stays in step. Instances come only from DataPortal.Create through the factory method.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using System.ComponentModel;

    using Csla;
    using Csla.Validation;

    using Framework;
    using Framework.Csla.Base;
    using Recursos.BL;

    [Serializable]
    public class ProgramaAcademicoOfertadoIdCodCriteria : SyCriteriaBase<ProgramaAcademicoOfertadoIdCodCriteria>
    {
        private static PropertyInfo<int> ProgramaAcademicoIdProperty = RegisterProperty<int>(c => c.ProgramaAcademicoId);
        public int ProgramaAcademicoId
        {
            get { return GetProperty<int>(ProgramaAcademicoIdProperty); }
            set { SetProperty<int>(ProgramaAcademicoIdProperty, value); }
        }

        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty<string>(CodigoProperty); }
            set { SetProperty<string>(CodigoProperty, value); }
        }

        /// <summary>
        /// Nullable and outside the validation rule, so its value never makes the criteria valid or
        /// invalid.
        /// </summary>
        private static PropertyInfo<int?> PeriodoAcademicoIdProperty = RegisterProperty<int?>(c => c.PeriodoAcademicoId);
        /// <summary>
        /// PeriodoAcademicoId
        /// </summary>
        public int? PeriodoAcademicoId
        {
            get { return GetProperty<int?>(PeriodoAcademicoIdProperty); }
            set { SetProperty<int?>(PeriodoAcademicoIdProperty, value); }
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Without this handler a rule runs only when its own property changes, so filling in
            // Codigo would leave ProgramaAcademicoId still flagged as broken.
            this.PropertyChanged += new PropertyChangedEventHandler(ProgramaAcademicoOfertadoIdCodCriteria_PropertyChanged);
        }

        protected void ProgramaAcademicoOfertadoIdCodCriteria_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            ValidationRules.CheckRules(ProgramaAcademicoIdProperty);
            ValidationRules.CheckRules(CodigoProperty);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Registering the one rule on both properties reports the same message on each field.
            ValidationRules.AddRule<ProgramaAcademicoOfertadoIdCodCriteria>(
                ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoOfertadoIdCodCriteria>, ProgramaAcademicoIdProperty);

            ValidationRules.AddRule<ProgramaAcademicoOfertadoIdCodCriteria>(
                ValidaObligaSeleccionarUnCriterio<ProgramaAcademicoOfertadoIdCodCriteria>, CodigoProperty);
        }

        private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, RuleArgs e) where T : ProgramaAcademicoOfertadoIdCodCriteria
        {
            // Valid when the id is positive or Codigo has non-blank text. Example: id 0 with
            // Codigo "  " trims to length 0, so the rule fails with Mensajes.CriteriaInvalida; id
            // 0 with Codigo "AB" passes; id 7 passes at once because the check stops at the first
            // true test.
            if (target.ReadProperty(ProgramaAcademicoIdProperty) > 0 || target.ReadProperty(CodigoProperty).Trim().Length > 0)
            {
                return true;
            }
            e.Description = Mensajes.CriteriaInvalida;
            return false;
        }

        #region factory management

        private ProgramaAcademicoOfertadoIdCodCriteria()
        {
        }

        public static ProgramaAcademicoOfertadoIdCodCriteria NewProgramaAcademicoOfertadoIdCodCriteriaPag()
        {
            return DataPortal.Create<ProgramaAcademicoOfertadoIdCodCriteria>();
        }
        #endregion

    }
}
