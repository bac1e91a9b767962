namespace Nortebex.Syllabus.Framework.Validations
{
    using System;

    /// <summary>
    /// Constantes de validación
    /// </summary>
    public class ConstantesValidacion
    {
        /// <summary>
        /// Constantes de exigibilidad
        /// </summary>
        public const string Requerido = "Required";
                        
        /// <summary>
        /// Constantes de longitud maxima de cadena  
        /// </summary>
        public const string MaximaLongitudCadena = "StringLength";

        /// <summary>
        /// Constantes validacion de rango
        /// </summary>
        public const string Rango = "Range";

        /// <summary>
        /// Expresion regular
        /// </summary>
        public const string ExpresionRegular = "RegEx";

        /// <summary>
        /// Constante para la validación entero valor minimo
        /// </summary>
        public const string EnteroValorMinimo = "EnteroValorMinimo";

        /// <summary>
        /// Constante para la validación entero valor máximo
        /// </summary>
        public const string EnteroValorMaximo = "EnteroValorMaximo";

        /// <summary>
        /// Constante para la validación longitud de cadena minima
        /// </summary>
        public const string MinimaLongitudCadena = "MinimaLongitudCadena";

        /// <summary>
        /// Constante para validar la longitud de la cadena
        /// </summary>
        public const string ValidarCadena = "ValidarCadena";

        /// <summary>
        /// Constante para validar la cedula
        /// </summary>
        public const string ValidarCedula = "ValidacionCedula";

        /// <summary>
        /// Constante para validar el dni
        /// </summary>
        public const string ValidarDni = "ValidacionDni";

        /// <summary>
        /// Constante para validar el pasaporte
        /// </summary>
        public const string ValidarPasaporte = "ValidacionPasaporte";

        /// <summary>
        /// Constante para validar el ruc
        /// </summary>
        public const string ValidarRuc = "ValidarRuc";

        /// <summary>
        /// Constante que indica que la cadena de texto debe ser mayúsculas
        /// </summary>
        public const string Mayusculas = "Mayusculas";

        /// <summary>
        /// Constante que indica que la lista no debe estar vacía
        /// </summary>
        public const string ListaNoVacia = "ListaNoVacia";

        /// <summary>
        /// Constante que indica que tipo de validación se va a realizar
        /// </summary>
        public const string NombrePropiedadAsociarControlPropiedad = "PropiedadObjeto";
    }
}
