using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Criteria para Persona Avanzado
    /// </summary>
    [Serializable]
    public class PersonaAvanzadoCriteria : SyCriteriaBase<PersonaAvanzadoCriteria>, IPersonaCriterioAvanzado
    {
        #region Atributos
        /// <summary>
        /// Identificado del Tipo de identificación (Cédula o Pasaporte)
        /// </summary>
        private static PropertyInfo<int?> TipoIdentificacionIdProperty
            = RegisterProperty<int?>(c => c.TipoIdentificacionId);

        /// <summary>
        /// Identificación de la Persona
        /// </summary>
        private static PropertyInfo<string> IdentificacionProperty
            = RegisterProperty<string>(c => c.Identificacion);

        /// <summary>
        /// Primer Nombre de Persona
        /// </summary>
        private static PropertyInfo<string> PrimerNombreProperty
            = RegisterProperty<string>(c => c.PrimerNombre);

        /// <summary>
        /// Segundo Nombre de Persona
        /// </summary>
        private static PropertyInfo<string> SegundoNombreProperty
            = RegisterProperty<string>(c => c.SegundoNombre);

        /// <summary>
        /// Primer Apellido de Persona
        /// </summary>
        private static PropertyInfo<string> PrimerApellidoProperty
            = RegisterProperty<string>(c => c.PrimerApellido);

        /// <summary>
        /// Backing field for the second surname. The property is checked by the
        /// SegundoApellidoPersona rule.
        /// </summary>
        private static PropertyInfo<string> SegundoApellidoProperty
            = RegisterProperty<string>(c => c.SegundoApellido);

        /// <summary>
        /// Rol Login
        /// </summary>
        private static PropertyInfo<string> CodigoRolPersonaProperty
            = RegisterProperty<string>(c => c.CodigoRolPersona);

        /// <summary>
        /// Dirección del ordenamiento
        /// </summary>
        private static PropertyInfo<String>
        DireccionOrdenamientoProperty = RegisterProperty<String>(c => c.DireccionOrdenamiento);

        /// <summary>
        /// Campo por el cual será ordenado 
        /// </summary>
        private static PropertyInfo<String>
        NombreCampoOrdenamientoProperty = RegisterProperty<String>(c => c.NombreCampoOrdenamiento);

        #endregion

        #region Propiedades

        ///<summary>
        ///ID del Tipo de Identificación de la Persona
        ///</summary>
        public int? TipoIdentificacionId
        {
            // Nullable, so the criteria can leave the identification type unset.
            get { return GetProperty(TipoIdentificacionIdProperty); }
            set { SetProperty(TipoIdentificacionIdProperty, value); }
        }

        ///<summary>
        ///Identificación de la Persona
        ///</summary>
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        ///<summary>
        ///Primer Nombre de la Persona
        ///</summary>
        [PrimerNombrePersona]
        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        ///<summary>
        ///Segundo Nombre de la Persona
        ///</summary>
        [SegundoNombrePersona]
        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        ///<summary>
        ///Primer Apellido de la Persona
        ///</summary>
        [PrimerApellidoPersona]
        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        ///<summary>
        ///Segundo Apellido de la Persona
        ///</summary>
        [SegundoApellidoPersona]
        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }

        ///<summary>
        /// Código del Rol del usuario que consulta
        /// </summary>
        public string CodigoRolPersona
        {
            get { return GetProperty(CodigoRolPersonaProperty); }
            set { SetProperty(CodigoRolPersonaProperty, value); }
        }

        ///<summary>
        ///Dirección del ordenamiento 'ASC' o 'DESC'
        ///</summary> 
        public String DireccionOrdenamiento
        {
            get { return GetProperty(DireccionOrdenamientoProperty); }
            // LoadProperty stores the value without running rules or marking the criteria changed,
            // unlike the name setters, which use SetProperty.
            set { LoadProperty(DireccionOrdenamientoProperty, value); }
        }

        ///<summary>
        ///Campo por el cual se ordenará
        ///</summary> 
        public String NombreCampoOrdenamiento
        {
            get { return GetProperty(NombreCampoOrdenamientoProperty); }
            // Same as DireccionOrdenamiento: the value is stored with no rule check.
            set { LoadProperty(NombreCampoOrdenamientoProperty, value); }
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Nuevo
        /// </summary>
        /// <returns>Un nuevo criterio de búsqueda</returns>
        public static PersonaAvanzadoCriteria Nuevo()
        {
            // Created through the data portal so the base class can run its creation logic. The
            // public constructor skips that step.
            return Csla.DataPortal.Create<PersonaAvanzadoCriteria>();
        }

        /// <summary>
        /// Constructor Vacío
        /// </summary>
        public PersonaAvanzadoCriteria() { /*Dejarlo vacío*/ }
        #endregion 
    }
}
