using System;
using Nortebex.Syllabus.Framework.Csla.Base; 
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Csla;
using Csla.Validation;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla;
using PropiedadIndexToEdit = Csla.Core.IPropertyInfo;

namespace Nortebex.Syllabus.Nucleo.BL
{
    ///<summary>
    /// UsuarioConsultaCriterioBasico (Criteria Page) - Criteria Editable
    ///</summary>
    /// <remarks>
    /// NewUsuarioConsultaCriterioBasico, UsuarioConsultaCriterioBasico
    /// </remarks>
    [Serializable()]
    public class UsuarioConsultaCriterioBasico : SyCriteriaBase<UsuarioConsultaCriterioBasico>
    {
        #region Business Methods

        /// <summary>
        /// An int defaults to 0 when unset, so Requerido is the only check on whether 0 is accepted
        /// as a type.
        /// </summary>
        private static PropertyInfo<int> TipoIdentificacionIdProperty = RegisterProperty<int>(new PropertyInfo<int>("TipoIdentificacionId"));
        /// <summary>
        /// Tipo Identificacion Id(struct Int32)
        /// </summary>
        /// <value>Value of Tipo Identificacion Id</value>
        [Requerido]
        public int TipoIdentificacionId
        {
            get { return GetProperty(TipoIdentificacionIdProperty); }
            set { SetProperty(TipoIdentificacionIdProperty, value); }
        }

        /// <summary>
        /// Allows only letters, digits, comma, dot, underscore and hyphen. The * also matches an
        /// empty string, so an empty value is left to Requerido to reject. The length is capped at
        /// 20.
        /// </summary>
        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(new PropertyInfo<string>("Identificacion"));
        /// <summary>
        /// Identificacion(string)
        /// </summary>
        /// <value>Value of Identificacion</value>
        [Requerido]
        [ExpresionRegular(@"^[a-zA-Z0-9,._-]*$")]
        [MaximaLongitudCadena(20)]
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        #region Factory Methods

        /// <summary>
        /// New
        /// Create a new object.
        /// </summary>
        /// <returns>A reference to the created object.</returns>
        /// <remarks>
        /// Esta operación en la pagina UsuarioConsultaCriterioBasico (pestaña pagina)
        /// </remarks>
        public static UsuarioConsultaCriterioBasico New()
        {
            return DataPortal.Create<UsuarioConsultaCriterioBasico>();
        }       

        /// <summary>
        /// Unlike the other criteria classes, this constructor is public, so callers can create an
        /// instance directly without going through New and the data portal.
        /// </summary>
        public UsuarioConsultaCriterioBasico() { }
        #endregion
        #endregion
    }
}
