namespace Nortebex.Syllabus.Framework.Validations
{
    using System;

    /// <summary>
    /// Valida que el dato sea un numero decimal menor o igual a un numero
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DecimalValorMaximoAttribute : AbstractValidacionNombreAmigable
    {

        /// <summary>
        /// Held as int, so the bound is always whole, though the value is compared as decimal.
        /// </summary>
        private int _maximo;

        /// <summary>
        /// Valor Maximo permitido
        /// </summary>
        public int Maximo
        {
            get { return _maximo; }
            set { _maximo = value; }
        }

        /// <summary>
        /// Constructor de la clase 
        /// </summary>
        /// <param name="maximo">Valor maximo a permitir</param>
        public DecimalValorMaximoAttribute(int maximo)
        {
            Maximo = maximo;
            // Named arguments like ErrorMessage are assigned after the constructor;
            // ObtenerMensajeError checks again when used.
            if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
            {
                MensajeErrorDefecto = Recursos.DecimalValorMaximoMensajeGenerico;
            }
        }

        /// <summary>
        /// Devuelve un valor que indica si el dato ingresado es menor o igual al valor maximo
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
                // Inclusive: with Maximo 10, 10 passes and 10.5 fails. Strings are parsed by
                // Convert.ToDecimal.
                return Convert.ToDecimal(value) <= Maximo;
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
            // In the message, {0} is the friendly name and {1} the maximum.
            return String.Format(ObtenerMensajeError(), nombreAmigable, Maximo);
        }
    }
}
