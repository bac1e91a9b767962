/*
 * Criteria object that pairs a flow name with a process date for looking up the publication in
 * effect. The validation attributes on each property attach the composite checks.
 * PublicacionInfo.GetPublicacionInfo throws when these checks are broken.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Csla;
using Nortebex.Syllabus.Recursos.BL;
using System.ComponentModel.DataAnnotations;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable()]
    public class PublicacionCriteria : SyCriteriaBase<PublicacionCriteria>
    {


        private static PropertyInfo<string> NombreFlujoProperty = RegisterProperty<string>(c => c.NombreFlujo);
        /// <summary>
        /// Requires a value of at most 255 characters, through NombreFlujoAttribute.
        /// </summary>
        [NombreFlujo]
        public string NombreFlujo
        {
            get { return GetProperty(NombreFlujoProperty); }
            set { SetProperty(NombreFlujoProperty, value); }
        }


        private static PropertyInfo<DateTime> FechaProcesoProperty = RegisterProperty<DateTime>(c => c.FechaProceso);
        /// <summary>
        /// Requires a valid date, through FechaProcesoAttribute.
        /// </summary>
        [FechaProceso]
        public DateTime FechaProceso
        {
            get { return GetProperty(FechaProcesoProperty); }
            set { SetProperty(FechaProcesoProperty, value); }
        }

        protected override void AddBusinessRules()
        {
            // Only the base rules are added here; the property attributes supply the field checks.
            base.AddBusinessRules();

        }


        public static PublicacionCriteria NewPublicacionCriteria() 
        {
            // Created through the data portal, because the private constructor below blocks direct
            // construction.
            return DataPortal.Create<PublicacionCriteria>();
        }

        private PublicacionCriteria() 
        { 
            
        }
    }
}
