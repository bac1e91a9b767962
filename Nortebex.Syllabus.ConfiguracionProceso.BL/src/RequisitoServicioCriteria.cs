/*
 * Carries the service code that filters the paged requisito-by-service query, and validates it so
 * that an empty code is rejected before any fetch. A rule on the code property runs again on every
 * property change through a handler hooked in Initialize. As a result, IsValid reflects the
 * current code when RequisitoServicioList.Get checks it.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Reflection;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class RequisitoServicioCriteria : SyCriteriaBase<RequisitoServicioCriteria>
    {
        #region PropertyInfo

        /// <summary>
        /// The friendly name Servicio is the label that rule messages use for this property.
        /// </summary>
        private static PropertyInfo<string> ServicioCodigoProperty = RegisterProperty<string>(new PropertyInfo<string>("ServicioCodigo", "Servicio"));
        public string ServicioCodigo 
        {
            get { return GetProperty<string>(ServicioCodigoProperty); }
            set { SetProperty<string>(ServicioCodigoProperty, value); }
        }
        #endregion

        

        #region Validacion
        
        protected override void Initialize()
        {
            base.Initialize();
            // This hook is added in Initialize only; nothing here hooks it again after
            // deserialization.
            PropertyChanged += new PropertyChangedEventHandler(RequisitoCategoriaCriteria_PropertyChanged);
        }
        protected void RequisitoCategoriaCriteria_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Any property change rechecks the code rule, so the broken-rules list follows each
            // new value.
            ValidationRules.CheckRules(ServicioCodigoProperty);
        }
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<RequisitoServicioCriteria>(ValidaObligaSeleccionarUnCriterio, ServicioCodigoProperty);
        }

        private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, Csla.Validation.RuleArgs e) where T : RequisitoServicioCriteria
        {
            // ReadProperty returns the stored value without property authorization checks.
            // Example: "" breaks the rule with Mensajes.CriteriaInvalida, while "SRV1" passes.
            if (target.ReadProperty<string>(ServicioCodigoProperty) == string.Empty) { e.Description = Mensajes.CriteriaInvalida; return false; } 
            return true;
        }
        #endregion

        #region Factory Methods

        public static RequisitoServicioCriteria New()
        {
            return DataPortal.Create<RequisitoServicioCriteria>();
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come from New through the data portal create path.
        /// </summary>
        private RequisitoServicioCriteria()
        {
            // require use of factory methods
        }

        #endregion
    }
}
