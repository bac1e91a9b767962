/*
 * Search criteria with two optional keys, a nullable Id and a Codigo string, where validation
 * requires at least one of them. The same rule is attached to both properties, and a
 * PropertyChanged handler rechecks both whenever either changes, so filling one key clears the
 * broken rule on the other. New creates the criteria through the data portal, but the public
 * constructor allows direct creation too.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using Csla.Validation;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class ProgramaAcademicoBasicoCriteria : SyCriteriaBase<ProgramaAcademicoBasicoCriteria>
    {
        #region Identificadores de Propiedades

        /// <summary>
        /// Id is nullable so that "no id given" is distinct from 0. The rule tests only HasValue,
        /// so an Id of 0 counts as given.
        /// </summary>
        private static PropertyInfo<int?> IdProperty = RegisterProperty<int?>(p => p.Id);
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);

        #endregion

        #region Propiedades


        public int? Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }
       

        #endregion

        #region Reglas de llenado Formularios/Colecciones

        #endregion

        #region Reglas de consistencia Formularios/Colecciones

        #endregion

        #region Reglas y/o mensajes de Entidad

         protected override void Initialize()
        {
            base.Initialize();
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ProgramaAcademicoBasicoCriteria_PropertyChanged);
        }

         /// <summary>
         /// SetProperty rechecks rules only for the property that changed. This handler rechecks
         /// both, so setting Codigo also re-evaluates the copy of the rule on Id, and the two stay
         /// in step.
         /// </summary>
         protected void ProgramaAcademicoBasicoCriteria_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
         {
             ValidationRules.CheckRules(IdProperty);              
             ValidationRules.CheckRules(CodigoProperty);             
         }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            

            // The rule is registered on both properties so the broken rule shows on either bound
            // field, and the criteria stays invalid while either copy is broken.
            ValidationRules.AddRule<ProgramaAcademicoBasicoCriteria>(ValidaObligaSeleccionarUnCriterio, IdProperty);
            ValidationRules.AddRule<ProgramaAcademicoBasicoCriteria>(ValidaObligaSeleccionarUnCriterio, CodigoProperty);            

        }

        /// <summary>
        /// Worked cases: Id null with Codigo "" fails with Mensajes.CriteriaInvalida; Id 0 with
        /// Codigo null passes; Id null with Codigo "ABC" passes.
        /// </summary>
        private static bool ValidaObligaSeleccionarUnCriterio<T>(T target, RuleArgs e) where T : ProgramaAcademicoBasicoCriteria
        {
            int? id = target.ReadProperty(IdProperty);
           
            // Null or an empty string counts as missing for Codigo.
            if (!id.HasValue && string.IsNullOrEmpty(target.ReadProperty(CodigoProperty)))
            {
                e.Description = Mensajes.CriteriaInvalida;
                return false;
            }
            return true;
        }
    #endregion

        #region Métodos

        /// <summary>
        /// The constructor is public, so callers can also build the criteria with new instead of
        /// New, which goes through the data portal.
        /// </summary>
        public ProgramaAcademicoBasicoCriteria()
            : base()
        {

        }
        
        public static ProgramaAcademicoBasicoCriteria New()
        {
            return DataPortal.Create<ProgramaAcademicoBasicoCriteria>();
        }

        #endregion
    }
}
