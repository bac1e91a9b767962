namespace Nortebex.Syllabus.Framework.Validations
{
    using System;

    /// <summary>
    /// Valida que el dato sea mayor a un numero decimal
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DecimalValorMayorAttribute : AbstractValidacionNombreAmigable
    {
        /// <summary>
        /// Held as int, so the bound is always whole, though the value is compared as decimal.
        /// </summary>
        private int _mayorA;

        /// <summary>
        /// Valor del que se debe comparar
        /// </summary>
        public int MayorA
        {
            get { return _mayorA; }
            set { _mayorA = value; }
        }
        
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="mayorA">Valor que se debe comparar</param>
        public DecimalValorMayorAttribute(int mayorA)
        {
            MayorA = mayorA;
            // Named arguments like ErrorMessage are assigned after the constructor;
            // ObtenerMensajeError checks again when used.
            if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
            {
                MensajeErrorDefecto = Recursos.DecimalValorMayorMensajeGenerico;
            }
        }

        /// <summary>
        /// Valida si el dato es decimal y si es mayor al valor recibido como parámetro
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
                // Strict: with MayorA 0, 0 fails and 0.01 passes. Strings are parsed by
                // Convert.ToDecimal.
                return Convert.ToDecimal(value) > MayorA;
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
            // In the message, {0} is the friendly name and {1} the bound.
            return String.Format(ObtenerMensajeError(), nombreAmigable, MayorA);
        }
    }
}
