/*
 * Search criteria for people: an optional identification type, the identification number, the four
 * name parts, two role codes, and a sort direction and sort field. Nuevo obtains an instance from
 * the data portal, and the caller then sets the fields it wants. Identification and name changes
 * go through CSLA's SetProperty path. The two sort properties are stored with LoadProperty, which
 * skips that path.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class PersonaCriterioAvanzado : SyCriteriaBase<PersonaCriterioAvanzado> , IPersonaCriterioAvanzado
    {
        #region [ Atributos ]

        /// <summary>
        /// Registering with a lambda takes each property's name from the expression, so a rename
        /// keeps the registration in step. The nullable Int32 lets the identification type stay
        /// unset.
        /// </summary>
        private static PropertyInfo<Int32?> TipoIdentificacionIdProperty = RegisterProperty<Int32?>(c => c.TipoIdentificacionId);
        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(c => c.Identificacion);
        private static PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(c => c.PrimerNombre);
        private static PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(c => c.SegundoNombre);
        private static PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(c => c.PrimerApellido);
        private static PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(c => c.SegundoApellido);
        private static PropertyInfo<string> CodigoRolPersonaProperty = RegisterProperty<string>(c => c.CodigoRolPersona);
        private static PropertyInfo<string> RolUsuarioProperty = RegisterProperty<string>(c => c.RolUsuario);
        private static PropertyInfo<string> DireccionOrdenamientoProperty = RegisterProperty<string>(c => c.DireccionOrdenamiento);
        private static PropertyInfo<string> NombreCampoOrdenamientoProperty = RegisterProperty<string>(c => c.NombreCampoOrdenamiento);
                
        #endregion

        #region [ Propiedades ]

        public Int32? TipoIdentificacionId
        {
            get { return GetProperty(TipoIdentificacionIdProperty); }
            // SetProperty runs CSLA's authorization and business rules and raises change
            // notification before the value is kept.
            set { SetProperty(TipoIdentificacionIdProperty, value); }
        }

        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        /// <summary>
        /// Only the four name properties carry these attributes. Identification and the role codes
        /// have none.
        /// </summary>
        [PrimerNombrePersona]
        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        [SegundoNombrePersona]
        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        [PrimerApellidoPersona]
        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        [SegundoApellidoPersona]
        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }

         public string CodigoRolPersona
        {
            get { return GetProperty(CodigoRolPersonaProperty); }
            set { SetProperty(CodigoRolPersonaProperty, value); }
        }

        public string RolUsuario
        {
            get { return GetProperty(RolUsuarioProperty); }
            set { SetProperty(RolUsuarioProperty, value); }
        }

        public string DireccionOrdenamiento
        {
            get { return GetProperty<string>(DireccionOrdenamientoProperty); }
            // LoadProperty stores the value without running rules or marking the object changed.
            // Changing the sort settings therefore never affects IsValid or IsDirty.
            set { LoadProperty<string>(DireccionOrdenamientoProperty, value); }
        }

        public string NombreCampoOrdenamiento
        {
            get { return GetProperty<string>(NombreCampoOrdenamientoProperty); }
            // Same as DireccionOrdenamiento: the field name is loaded directly, with no rule
            // checks.
            set { LoadProperty<string>(NombreCampoOrdenamientoProperty, value); }
        }

        #endregion

        #region [ Factory Methods ]

        public static PersonaCriterioAvanzado Nuevo()
        {
            // Instances come from the data portal's Create, so any defaults set there apply before
            // the caller fills the criteria.
            return Csla.DataPortal.Create<PersonaCriterioAvanzado>();
        }
           #endregion
    }
}
