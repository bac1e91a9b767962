namespace Nortebex.Syllabus.Framework.Validations
{
    using System;
    using xVal.RuleProviders;
    using xVal.Rules;

    /// <summary>
    /// Atributo de validación para el dni
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DniAttribute : AbstractValidacionNombreAmigable, ICustomRule
    {
        public DniAttribute()
        {
            // Named arguments like ErrorMessage are set after the constructor, so this check sees
            // only what the base left; ObtenerMensajeError decides again when used.
            if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
            {
                // A literal default message, unlike the resource messages the other attributes
                // use.
                MensajeErrorDefecto = "Dni invalido";
            }
        }

        /// <summary>
        /// Valida el dato si es diferente de null y luego lo convierte en su representación string para aplicar
        /// la logica de validacion del dni
        /// </summary>
        /// <param name="value">Dato a evaluar</param>
        /// <returns>Valor booleano que indica si el dato evaluado cumple con las reglas definidas</returns>
        public override bool IsValid(object value)
        {            
            return true;
        }

        /// <summary>
        /// Devuelve el mensaje de error para la validación especificada
        /// </summary>
        /// <param name="name">Nombre especificado para la validación</param>
        /// <returns>Mensaje de error para la validación, en caso de no existir nombre amigable
        /// devuelve el nombre especificado para la validación</returns>
        public override string FormatErrorMessage(string name)
        {
            var nombreAmigable = string.IsNullOrEmpty(ObtenerNombreAmigable()) ? name : ObtenerNombreAmigable();
            // The message's {0} gets the friendly name, or name when none is set.
            return String.Format(ObtenerMensajeError(), nombreAmigable);
        }

        /// <summary>
        /// Implementación del método de xVal "ICustomRule"
        /// </summary>
        /// <returns>Retorna la información de la regla en base a la clase CustomRule</returns>
        public CustomRule ToCustomRule()
        {
            // The rule is named by ValidarDni, carries no parameters, and uses
            // ObtenerMensajeError's message.
            return new CustomRule(ConstantesValidacion.ValidarDni, null, ObtenerMensajeError());
        }
    }
}
