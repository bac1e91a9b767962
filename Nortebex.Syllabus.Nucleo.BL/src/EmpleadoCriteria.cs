/*
 * Holds the filters for an employee search: four name parts, centre and operating-unit ids, a
 * person-role code, a sort direction and field, and a Desde/Hasta pair. Every value is a CSLA
 * managed property registered once per type, so each read and write goes through GetProperty,
 * SetProperty or LoadProperty. Callers get an instance from NewEmpleadoCriteria, which asks the
 * data portal to create it.
 */
using System;
using Csla;
using Csla.Validation;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class EmpleadoCriteria : SyCriteriaBase<EmpleadoCriteria>
    {
        #region Attributes

        /// <summary>
        /// Each of the four name filters carries an attribute from this assembly that checks for
        /// upper case, allows at most 80 characters and applies the shared person-name pattern.
        /// </summary>
        private static PropertyInfo<String> PrimerNombreProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("PrimerNombre", "nombre de la persona mas cercana"));
        [PrimerNombrePersona]
        public String PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        private static PropertyInfo<String> SegundoNombreProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("SegundoNombre", "nombre de la persona mas cercana"));
        [SegundoNombrePersona]
        public String SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        private static PropertyInfo<String> PrimerApellidoProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("PrimerApellido", "nombre de la persona mas cercana"));
        [PrimerApellidoPersona]
        public String PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        private static PropertyInfo<String> SegundoApellidoProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("SegundoApellido", "nombre de la persona mas cercana"));
        [SegundoApellidoPersona]
        public String SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }

        /// <summary>
        /// Identificador único del centro de la entidad.
        /// </summary>
        private static PropertyInfo<int> IdCentroProperty = RegisterProperty<int>(typeof(EmpleadoCriteria), new PropertyInfo<int>("IdCentro", "Id centro"));
        /// <summary>
        /// An int property holds 0 until it is set, so through this property an id that was never
        /// set looks the same as 0.
        /// </summary>
        public int IdCentro
        {
            get { return GetProperty(IdCentroProperty); }
            set { SetProperty(IdCentroProperty, value); }
        }

        private static PropertyInfo<int> IdUnidadOperativaProperty = RegisterProperty<int>(typeof(EmpleadoCriteria), new PropertyInfo<int>("IdUnidadOperativa", "Id centro"));
        public int IdUnidadOperativa
        {
            get { return GetProperty(IdUnidadOperativaProperty); }
            set { SetProperty(IdUnidadOperativaProperty, value); }
        }

        private static PropertyInfo<String> CodigoRolPersonaProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("CodigoRolPersona", "Codigo Rol Persona"));
        public String CodigoRolPersona
        {
            get { return GetProperty(CodigoRolPersonaProperty); }
            set { SetProperty(CodigoRolPersonaProperty, value); }
        }

        private static PropertyInfo<String> DireccionOrdenamientoProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("DireccionOrdenamiento", "Dirección Ordenamiento"));
        /// <summary>
        /// Unlike the filter properties, the two sort properties are written with LoadProperty,
        /// which stores the value without running rules, marking the object dirty or raising change
        /// notification.
        /// </summary>
        public String DireccionOrdenamiento
        {
            get { return GetProperty(DireccionOrdenamientoProperty); }
            set { LoadProperty(DireccionOrdenamientoProperty, value); }
        }

        private static PropertyInfo<String> NombreCampoOrdenamientoProperty = RegisterProperty<String>(typeof(EmpleadoCriteria), new PropertyInfo<String>("NombreCampoOrdenamiento"));
        public String NombreCampoOrdenamiento
        {
            get { return GetProperty(NombreCampoOrdenamientoProperty); }
            set { LoadProperty(NombreCampoOrdenamientoProperty, value); }
        }

        /// <summary>
        /// Desde and Hasta go through SetProperty and start at 0; nothing in this class checks that
        /// Desde is not greater than Hasta.
        /// </summary>
        private static readonly PropertyInfo<int> DesdeProperty = RegisterProperty<int>(typeof(EmpleadoCriteria), new PropertyInfo<int>("Desde"));
        public int Desde
        {
            get { return GetProperty(DesdeProperty); }
            set { SetProperty(DesdeProperty, value); }
        }

        private static readonly PropertyInfo<int> HastaProperty = RegisterProperty<int>(typeof(EmpleadoCriteria), new PropertyInfo<int>("Hasta"));
        public int Hasta
        {
            get { return GetProperty(HastaProperty); }
            set { SetProperty(HastaProperty, value); }
        }
        #endregion

        #region Business Rules

        /// <summary>
        /// This adds nothing beyond what the base class registers; the name checks come from the
        /// attributes on the properties.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Goes through DataPortal.Create so that the portal's create step sets up the object,
        /// rather than a plain constructor.
        /// </summary>
        public static EmpleadoCriteria NewEmpleadoCriteria()
        {
            return Csla.DataPortal.Create<EmpleadoCriteria>();
        }

        /// <summary>
        /// The constructor is private so instances come from the factory; the data portal still
        /// reaches it by reflection.
        /// </summary>
        private EmpleadoCriteria()
        {
        }

        #endregion

    }    
}
