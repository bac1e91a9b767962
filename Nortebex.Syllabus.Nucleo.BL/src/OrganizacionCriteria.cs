/*
 * Holds a type string and a classification string as CSLA managed properties; both are written
 * through SetProperty, so an assignment runs the object's property rules.
 */
using System;
using Csla;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;



namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class OrganizacionCriteria : SyCriteriaBase<OrganizacionCriteria>
    {
        private static PropertyInfo<string> TipoProperty = RegisterProperty<string>(typeof(OrganizacionCriteria), new PropertyInfo<string>("Tipo", "Tipo"));
        public string Tipo
        {
            get { return GetProperty(TipoProperty); }
            set { SetProperty(TipoProperty, value); }
        }

        private static PropertyInfo<string> ClasificacionProperty = RegisterProperty<string>(typeof(OrganizacionCriteria), new PropertyInfo<string>("Clasificacion", "Clasificacion"));
        public string Clasificacion
        {
            get { return GetProperty(ClasificacionProperty); }
            set { SetProperty(ClasificacionProperty, value); }
        }

        /// <summary>
        /// The class declares no constructor, so the implicit public one lets callers skip this
        /// factory and the portal's create step.
        /// </summary>
        public static OrganizacionCriteria NewOrganizacionCriteria()
        {
            return Csla.DataPortal.Create<OrganizacionCriteria>();
        }
    }
}
