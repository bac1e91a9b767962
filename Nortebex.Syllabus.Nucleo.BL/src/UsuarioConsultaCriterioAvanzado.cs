using System;
using Csla;
using Csla.Data;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Este es un criterio con valores compuestos para realizar la busqueda
    /// </summary>
    [Serializable]
    public class UsuarioConsultaCriterioAvanzado : SyCriteriaBase<UsuarioConsultaCriterioAvanzado>
    {
        #region Propiedades

        /// <summary>
        /// Each field is registered once per type as a static PropertyInfo; GetProperty and
        /// SetProperty go through the CSLA field manager, so setting a value marks the criterion
        /// changed and runs the rules attached to that property.
        /// </summary>
        private static PropertyInfo<string> UsuarioProperty = RegisterProperty<string>(p => p.Usuario);
        /// <summary>
        /// Nombre de usuario
        /// </summary>
        public string Usuario
        {
            get { return GetProperty(UsuarioProperty); }
            set { SetProperty(UsuarioProperty, value); }
        }

        /// <summary>
        /// RolId is a plain int with no validation attribute, so an unset criterion carries zero,
        /// and the search must treat zero as whatever the query behind it expects.
        /// </summary>
        private static PropertyInfo<int> RolIdProperty = RegisterProperty<int>(p => p.RolId);
        /// <summary>
        /// Id del rol especificado
        /// </summary>
        public int RolId
        {
            get { return GetProperty(RolIdProperty); }
            set { SetProperty(RolIdProperty, value); }
        }

        private static PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(p => p.PrimerNombre);
        /// <summary>
        /// Primer nombre de la persona que coincida con el texto especificado
        /// </summary>
        [PrimerNombrePersona]
        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        private static PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(p => p.SegundoNombre);
        /// <summary>
        /// Segundo nombre de la persona que coincida con el texto especificado
        /// </summary>
        [SegundoNombrePersona]
        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        private static PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(p => p.PrimerApellido);
        /// <summary>
        /// Primer apellido que coincida con el texto especificado
        /// </summary>
        [PrimerApellidoPersona]
        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        private static PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(p => p.SegundoApellido);
        /// <summary>
        /// Segundo apellido que coincida con el texto especificado
        /// </summary>
        [SegundoApellidoPersona]
        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }
        #endregion

        /// <summary>
        /// Builds the criterion through the data portal rather than with new, so any create logic
        /// the base class or a factory defines runs and the rule attributes are in place before the
        /// caller fills the fields.
        /// </summary>
        public static UsuarioConsultaCriterioAvanzado New()
        {
            return Csla.DataPortal.Create<UsuarioConsultaCriterioAvanzado>();
        }
    }

}
