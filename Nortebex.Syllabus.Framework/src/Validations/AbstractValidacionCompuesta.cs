namespace Nortebex.Syllabus.Framework.Validations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using xVal.RuleProviders;
    using xVal.Rules;

    /// <summary>
    /// Atributo para validación compuesta (ejemplo: Requerido, Rango, etc)
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class AbstractValidacionCompuesta : AbstractValidacionNombreAmigable, IValidacionCompuesta, ICustomRule
    {
        private List<ValidationAttribute> _listadoValidacionesInternas;

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public AbstractValidacionCompuesta()
        {
            // A virtual call from the constructor: overrides run before the derived constructor
            // body, so they can rely only on field initializers.
            AgregarValidacionesInternas();
        }

        /// <summary>
        /// Método que se debe sobrescribir en caso de que se creen clases personalizadas, 
        /// aquí se deben agregar las validaciones directamente a la propiedad ListadoValidacionesInternas
        /// </summary>
        public virtual void AgregarValidacionesInternas()
        {
        }

        /// <summary>
        /// Propiedad que establece o retorna el listado de validaciones internas
        /// </summary>
        protected List<ValidationAttribute> ListadoValidacionesInternas
        {
            get
            {
                // Created on first access, so overrides can add to it from the constructor.
                if (_listadoValidacionesInternas == null)
                {
                    _listadoValidacionesInternas = new List<ValidationAttribute>();
                }
                return _listadoValidacionesInternas;
            }
        }

        /// <summary>
        /// Propiedad que establece o retorna el validador que ha sido evaluado y envió como false
        /// </summary>
        public ValidationAttribute ValidadorActivo { get; set; }

        /// <summary>
        /// Implementa ValidationAttribute.IsValid
        /// </summary>
        /// <param name="value">Dato a evaluar</param>
        /// <returns>Valor booleano que indica si el dato evaluado cumple con las reglas definidas</returns>
        public override bool IsValid(object value)
        {
            // With no inner validators the loop never runs, esValido stays false, and the value is
            // reported invalid.
            bool esValido = false;
            foreach (var validador in ListadoValidacionesInternas)
            {
                // Validators run in list order and stop at the first failure.
                esValido = validador.IsValid(value);
                if (!esValido)
                {
                    // Kept on the instance so FormatErrorMessage can use this validator's message.
                    // It holds the result of the last IsValid call.
                    ValidadorActivo = validador;
                    return false;
                }
            }
            if (esValido)
                ValidadorActivo = null;
            return esValido;
        }

        /// <summary>
        /// Devuelve el mensaje de error para la validación especificada
        /// </summary>
        /// <param name="name">Nombre especificado para la validación</param>
        /// <returns>Mensaje de error para la validación, en caso de no existir nombre amigable
        /// devuelve el nombre especificado para la validación</returns>
        public override string FormatErrorMessage(string name)
        {
            // Empty when the last IsValid passed or has not run.
            var mensaje = string.Empty;
            if (ValidadorActivo != null)
            {
                // The inner validator formats with this attribute's friendly name, falling back to
                // name.
                var nombreAmigable = string.IsNullOrEmpty(ObtenerNombreAmigable()) ? name : ObtenerNombreAmigable();
                mensaje = ValidadorActivo.FormatErrorMessage(nombreAmigable);
            }
            return mensaje;
        }

        /// <summary>
        /// Implementación del método de xVal "ICustomRule"
        /// </summary>
        /// <returns>Retorna la información de la regla en base a la clase CustomRule</returns>
        public xVal.Rules.CustomRule ToCustomRule()
        {
            var jsFunction = ErrorMessageString;
            string nombre = GetType().Name;
            var reglas = new List<ReglaInterna>();
            var nombreAmigable = ObtenerNombreAmigable();
            // Only inner validators that implement ICustomRule are included; the rest are left out
            // of the rule.
            foreach (var validacion in ListadoValidacionesInternas)
            {
                var regla = validacion as ICustomRule;
                if (regla != null)
                {
                    var customRule = regla.ToCustomRule();
                    // Each entry holds its own JavaScript function name and parameters, plus a
                    // message formatted with this attribute's friendly name, which may be empty.
                    reglas.Add(new ReglaInterna
                    {
                        Nombre = customRule.JavaScriptFunction,
                        Parametros = customRule.Parameters,
                        Mensaje = validacion.FormatErrorMessage(nombreAmigable)
                    });
                }
            }
            var parameters = new ParametrosConfiguracionReglasValidacion
            {
                NombreAmigable = nombreAmigable,
                AplicarValidacionesInternas = true,
                ReglasInternas = reglas
            };

            // Named after the concrete type, so each subclass gives its own rule name; the
            // configuration is wrapped under Parametros.
            return new CustomRule(nombre, new { Parametros = parameters }, ObtenerMensajeError());
        }
    }
}
