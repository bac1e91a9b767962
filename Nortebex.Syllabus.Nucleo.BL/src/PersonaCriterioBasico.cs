/*
 * Holds the basic criteria for looking up a person: identification type, identification number,
 * role code and user role. Attribute rules on the properties cover presence, length and allowed
 * characters. ValidarIdentificacion adds a check that picks a cédula or RUC validator from the
 * identification type's code. The two validators are created lazily on first use and kept per
 * instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Serialization;
using Csla.Validation;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class PersonaCriterioBasico : SyCriteriaBase<PersonaCriterioBasico>
    {
        #region Metodos

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion


        #region Propiedades
       

        public string CodigoRolPersona
        {
            get { return GetProperty(CodigoRolPersonaProperty); }
            set { SetProperty(CodigoRolPersonaProperty, value); }
        }

        [Requerido]
        [IdentificadorEnteroValido]
        public int TipoIdentificacionId
        {
            get { return GetProperty(TipoIdentificacionIdProperty); }
            set { SetProperty(TipoIdentificacionIdProperty, value); }
        }

        /// <summary>
        /// The pattern accepts letters, digits, ñ and Ñ, comma, dot, underscore and hyphen, with at
        /// most 20 characters from the length attribute; spaces do not match.
        /// </summary>
        [Requerido]
        [MaximaLongitudCadena(20)]
        [ExpresionRegular(@"^[a-zA-Z0-9,._ñÑ-]*$")]
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        public string RolUsuario
        {
            get { return GetProperty(RolUsuarioProperty); }
            set { SetProperty(RolUsuarioProperty, value); }
        }




        #endregion


        #region Campos estáticos

        /// <summary>
        /// These static PropertyInfo fields sit below the properties that use them. That works
        /// because the getters and setters only read them when called, after static initialization
        /// has run.
        /// </summary>
        private static PropertyInfo<string> CodigoRolPersonaProperty = RegisterProperty<string>(p => p.CodigoRolPersona);
        private static PropertyInfo<int> TipoIdentificacionIdProperty = RegisterProperty<int>(p => p.TipoIdentificacionId);
        private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);
        private static PropertyInfo<string> RolUsuarioProperty = RegisterProperty<string>(p => p.RolUsuario);


        #endregion


        #region Campos de instancia

        private CedulaAttribute _validarCedula;
        private RucAttribute _validarRUC;

        #endregion


        #region Metodos

        // Validación por tipo de identificación
        private static bool ValidarIdentificacion<T>(T target, RuleArgs e) where T : PersonaCriterioBasico
        {
            // Starts true, so the rule passes when no type is chosen (id 0) or when the type's
            // code is neither CED nor RUC.
            bool _result = true;

            // Reads the raw field value with ReadProperty, which skips the authorization checks
            // GetProperty would apply.
            if (target.ReadProperty(TipoIdentificacionIdProperty) != 0)
            {
                //Obtengo el tipo de identificacion
                var tiposIdentificacionList = TiposIdentificacionList.GetTiposIdentificacionList();
                // Looks the type up by id in TiposIdentificacionList to get its Codigo.
                var tipoIdentificacionInfo = tiposIdentificacionList.ObtenerItem(target.ReadProperty(TipoIdentificacionIdProperty));

                #region Validacion por Cedula

                if (tipoIdentificacionInfo.Codigo == "CED")
                {
                    // A null or empty identification fails at once; otherwise the cédula validator
                    // decides. The description is set whatever the result, and CSLA uses it as the
                    // message only when the rule returns false.
                    _result = string.IsNullOrEmpty(target.Identificacion) ? false : target.ValidarCedula.IsValid(target.Identificacion);
                    e.Description = Mensajes.CedulaNoValida;
                }
                #endregion


                #region Validacion por RUC

                if (tipoIdentificacionInfo.Codigo == "RUC")
                {
                    // Same shape for RUC, using the RUC validator and its own message.
                    _result = string.IsNullOrEmpty(target.Identificacion) ? false : target.ValidarRUC.IsValid(target.Identificacion);
                    e.Description = Mensajes.RUCNoValido;
                }
                #endregion
            }
            return _result;
        }

        #endregion


      

        #region Propiedades

        /// <summary>
        /// Created on first read and reused for the life of this criteria object.
        /// </summary>
        public CedulaAttribute ValidarCedula
        {
            get
            {
                if (_validarCedula == null)
                {
                    _validarCedula = new CedulaAttribute();
                }
                return _validarCedula;
            }
        }

        public RucAttribute ValidarRUC
        {
            get
            {
                if (_validarRUC == null)
                {
                    _validarRUC = new RucAttribute();
                }
                return _validarRUC;
            }
        }




        #endregion
        #region Inicializadores

        /// <summary>
        /// Goes through DataPortal.Create, since the constructor is private.
        /// </summary>
        public static PersonaCriterioBasico Nuevo()
        {
            return DataPortal.Create<PersonaCriterioBasico>();
        }

        #endregion

        #region Factory Methods

        #endregion

        #region Comandos y Manejadores

        #endregion


        #region Constructores

        private PersonaCriterioBasico()
        {

        }

        #endregion







    }
}
