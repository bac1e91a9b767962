namespace Nortebex.Syllabus.Framework.Validations
{
    using System;

    /// <summary>
    /// Atributo de validación que determina si el dato es un numero decimal
    /// mayor o igual a un valor minimo.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DecimalValorMinimoAttribute : AbstractValidacionNombreAmigable
    {

        /// <summary>
        /// Held as int, so the bound is always whole, though the value is compared as decimal.
        /// </summary>
        private int _minimo;

        /// <summary>
        /// Valor minimo permitido
        /// </summary>
        public int Minimo
        {
            get { return _minimo; }
            set { _minimo = value; }
        }

        /// <summary>
        /// Constructor de la clase 
        /// </summary>
        /// <param name="minimo">Valor minimo a permitir</param>
        public DecimalValorMinimoAttribute(int minimo)
        {
            Minimo = minimo;
            // Named arguments like ErrorMessage are assigned after the constructor;
            // ObtenerMensajeError checks again when used.
            if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
            {
                MensajeErrorDefecto = Recursos.DecimalValorMinimoMensajeGenerico;
            }
        }

        /// <summary>
        /// Implementa el método de validación de ValidationAttribute
        /// </summary>
        /// <param name="value">Dato a evaluar</param>
        /// <returns>Valor booleano que indica si el dato evaluado cumple con las reglas definidas</returns>
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                // Null passes; only non-null values are checked.
                return true;
            }

            try
            {
                // Inclusive: with Minimo 5, 5 passes and 4.99 fails. Strings are parsed by
                // Convert.ToDecimal.
                return Convert.ToDecimal(value) >= Minimo;
            }
            catch (InvalidCastException)
            {
                // Values that cannot convert fail instead of throwing; other exception types still
                // propagate.
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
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
            // In the message, {0} is the friendly name and {1} the minimum.
            return String.Format(ObtenerMensajeError(), nombreAmigable, Minimo);
        }
    }
}
