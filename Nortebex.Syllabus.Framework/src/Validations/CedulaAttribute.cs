namespace Nortebex.Syllabus.Framework.Validations
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using xVal.RuleProviders;
    using xVal.Rules;

    /// <summary>
    /// Atributo de validación de cédula
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class CedulaAttribute : AbstractValidacionNombreAmigable, ICustomRule
    {
        public CedulaAttribute()
        {
            // Named attribute arguments such as ErrorMessage are set after the constructor, so
            // this check sees what the base left; ObtenerMensajeError decides again when used.
            if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
            {
                MensajeErrorDefecto = Recursos.CedulaMensajeGenerio;    
            }
        }

        /// <summary>
        /// Valida el dato si es diferente de null y luego lo convierte en su representación string para aplicar
        /// la logica de validacion de la cédula
        /// </summary>
        /// <param name="value">Dato a evaluar</param>
        /// <returns>Valor booleano que indica si el dato evaluado cumple con las reglas definidas</returns>
        public override bool IsValid(object value)
        {
            // Null passes; only non-null values are checked.
            if (value == null)
            {
                return true;
            }

            try
            {
                // Read through ToString, so any value whose text is 10 characters long is checked.
                var strDatosCedula = value.ToString();
                var arrayCedula = new string[10];                
                int longitud = strDatosCedula.Length;

                // Any length other than exactly 10 returns false.
                if (longitud == 10)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        arrayCedula[i] = strDatosCedula.Substring(i, 1);
                    }

                    int valor = 0;
                    // A non-digit character makes Convert.ToInt32 throw, and the catch turns that
                    // into false.
                    int digitovalido = Convert.ToInt32(arrayCedula[9]);
                    // Over the first nine digits, even indexes are doubled (minus 9 when over 9)
                    // and odd indexes are added as they are.
                    for (int i = 0; i < longitud - 1; i++)
                    {
                        int producto = 0;
                        if (i % 2 != 0)
                        {
                            valor += Convert.ToInt32(arrayCedula[i]);
                        }
                        else
                        {
                            producto = Convert.ToInt32(arrayCedula[i]) * 2;
                            if (producto > 9)
                            {
                                valor += producto - 9;
                            }
                            else
                            {
                                valor += producto;
                            }
                        }                            
                    }

                    // The check digit is the distance from the sum to the next multiple of ten.
                    // For 1234567897 the sum is 43 and the next multiple is 50, so the digit is 7.
                    double dTemp = valor / 10;

                    dTemp = Math.Floor(dTemp);
                    dTemp = (dTemp + 1) * 10;

                    double digito = dTemp - valor;

                    // A sum that is already a multiple of ten, e.g. 40, gives 50 - 40 = 10, which
                    // matches a check digit of 0.
                    if ((digito == 10 && digitovalido == 0) || (digito == digitovalido))
                        return true;

                    return false;
                }

                return false;
            }
            catch (Exception)
            {
                // Any exception during the check yields false rather than propagating.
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
            return String.Format(ObtenerMensajeError(), nombreAmigable);
        }

        /// <summary>
        /// Implementación del método de xVal "ICustomRule"
        /// </summary>
        /// <returns>Retorna la información de la regla en base a la clase CustomRule</returns>
        public CustomRule ToCustomRule()
        {
            return new CustomRule(ConstantesValidacion.ValidarCedula, null, ObtenerMensajeError());
        }
    }
}
