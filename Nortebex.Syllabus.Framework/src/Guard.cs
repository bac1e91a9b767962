using System;
using System.Text.RegularExpressions;

namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Validaciones de argumentos: cada método lanza la excepción de argumento correspondiente
    /// cuando el valor no cumple.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Lanza <see cref="ArgumentNullException"/> si el argumento es nulo.
        /// </summary>
        public static void AgainstArgumentNull(object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Lanza <see cref="ArgumentException"/> si la cadena es nula o vacía.
        /// </summary>
        public static void AgainstNullOrEmptyString(string argument, string argumentName)
        {
            if (string.IsNullOrEmpty(argument))
            {
                throw new ArgumentException(string.Format("El valor de '{0}' no puede ser nulo ni vacío.", argumentName), argumentName);
            }
        }

        /// <summary>
        /// Lanza <see cref="ArgumentOutOfRangeException"/> si el valor es menor que el mínimo.
        /// </summary>
        public static void AgainstLessThanValue(int argument, string argumentName, int minimum)
        {
            if (argument < minimum)
            {
                throw new ArgumentOutOfRangeException(argumentName, argument, string.Format("El valor de '{0}' no puede ser menor que {1}.", argumentName, minimum));
            }
        }

        /// <summary>
        /// Lanza <see cref="FormatException"/> si la cadena no cumple la expresión regular.
        /// </summary>
        public static void AgainstWrongFormatString(string argument, string argumentName, string regularExpression)
        {
            if (!Regex.IsMatch(argument, regularExpression))
            {
                throw new FormatException(string.Format("El valor '{0}' de '{1}' no tiene el formato esperado.", argument, argumentName));
            }
        }
    }
}
