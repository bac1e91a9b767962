/*
 * An internal criteria object holding an identification string and four name parts. Each is a
 * managed property, so the framework's validation attributes apply: Identificacion is required,
 * and each name part is limited by MaximaLongitudCadena(80). Nuevo creates it through the data
 * portal, while the public constructor also allows direct creation inside the assembly.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL.Seguridad
{
    [Serializable]
    internal class UsuarioCriterioBasico : SyCriteriaBase<UsuarioCriterioBasico>
    {
        #region Identificadores de Propiedades
        /// <summary>
        /// There is one static identifier per field, each registered by lambda, so the property
        /// name used in validation matches the property itself.
        /// </summary>
        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);
        private static PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(p => p.PrimerNombre);
        private static PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(p => p.SegundoNombre);
        private static PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(p => p.PrimerApellido);
        private static PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(p => p.SegundoApellido);

        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o Establece la identificación del usuario
        /// </summary>
        [Requerido]
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        
        /// <summary>
        /// Every name part carries the same limit of 80. The name parts are optional; only
        /// Identificacion has Requerido.
        /// </summary>
        [MaximaLongitudCadena(80)]
        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        
        [MaximaLongitudCadena(80)]
        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        [MaximaLongitudCadena(80)]
        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        [MaximaLongitudCadena(80)]
        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }


        #endregion

        #region Métodos

        /// <summary>
        /// This goes through DataPortal.Create rather than the constructor, so the portal's create
        /// step runs before the object is returned.
        /// </summary>
        public static UsuarioCriterioBasico Nuevo()
        {
            return DataPortal.Create<UsuarioCriterioBasico>();
        }

        /// <summary>
        /// A public parameterless constructor, so code in the assembly can build the criteria
        /// directly without the portal.
        /// </summary>
        public UsuarioCriterioBasico()
        {
        }
        
        #endregion
    }
}
