namespace Nortebex.Syllabus.Framework
{
    public sealed class ConstantesValidacionNegocio
    {
        //En letras debe contener mayúsculas y minúsculas incluyendo acentos; además caracteres de espacio y "Ñ" o "ñ"
        public const string ExpresionRegularNombrePersona = @"^([a-zA-ZÑñÁÉÍÓÚáéíóú]+(\s+[a-zA-ZÑñÁÉÍÓÚáéíóú]+)*)?$";

        //Longitud Min 8, Max 15 y contener tanto letras como números.
        public const string ExpresionRegularPassword = @"^(?!^[0-9]*$)(?!^[a-zA-Z]*$)^([a-zA-Z0-9]{8,15})$";

        //En letras se debe contener mayúsculas y minúsculas incluyendo acentos; además caracteres de espacio y "Ñ" o "ñ". Adicionalmente: uno o más números
        public const string ExpresionRegularNombreEntidad = @"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\s]*$";

        //Expresion regular para cuando se inputa código valido para la base de datos
        public const string ExpresionRegularCodigo = @"^[a-zA-Z0-9,._-]*$";

        //Expresion regular para cuando se inputa referencia de deposito valido para la base de datos
        public const string ExpresionRegularReferenciaDeposito = @"^[a-zA-Z0-9]*$";

        //En letras se debe contener mayúsculas y minúsculas incluyendo acentos; además caracteres de espacio y "Ñ" o "ñ". Adicionalmente: uno o más números; paréntesis el cual no es escapado.
        public const string ExpresionRegularNombre = @"^[-,‘./:_&();+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\säëïöüÄЁЇÖÜ]*$";

        //slash es para las excepciones
        public const string ExpresionRegularNombreComponenteEducativo = @"^[-,.;_&()/:+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\s]*$";

        /// <summary>
        /// Unlike the general name pattern, accented vowels are not allowed here, only Ñ and ñ.
        /// </summary>
        public const string ExpresionRegularCodigoComponenteEducativo = @"^[-._a-zA-Z0-9Ññ\s]*$";

        /// <summary>
        /// Non-verbatim literal, so the escaped quote and the doubled backslash reach the regex as
        /// a quote and \s.
        /// </summary>
        public const string ExpresionRegularCompetenciasComponenteEducativo = "^[-,./_:;&()+#\"'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\\s]*$";

        //En letras se debe contener mayúsculas y minúsculas incluyendo acentos; además caracteres de espacio y "Ñ" o "ñ". Adicionalmente: uno o más números; caracteres: _ y coma;
        public const string ExpresionRegularDescripcion = @"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú_,\s]*$";

        /// <summary>
        /// Every pattern ending in * also accepts an empty string, so emptiness must be checked
        /// separately.
        /// </summary>
        public const string ExpresionRegularNumeros = @"^[0-9]*$";

        public const string ExpresionRegularNumerosTelefono = @"^[0-9\s\+\-]*$";

        /// <summary>
        /// Same pattern as telephone numbers; changing one does not change the other.
        /// </summary>
        public const string ExpresionRegularNumerosExtensionTelefono = @"^[0-9\s\+\-]*$";

        public const string ExpresionRegularNombreEstudios = @"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú()\s,]*$";

        public const string ExpresionRegularNombreTitulos = @"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\s,.]*$";

        public const string ExpresionRegularNombreImpresionTitulo = @"^[a-zA-Z0-9_\s]*$";

        //Primer Corchete: Descripción: Caracteres comunes utilizados por la normativa para una dirección:
        //Caracteres latinos, coma, guión, espacio, #, ., ", ; 
        public const string ExpresionRegularReferenciaDireccion = @"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú_,./;':+\-#&\s""]*$";

        //Primer Corchete: Descripción: Caracteres comunes utilizados por la normativa para un número de casa de una dirección:
        //números(del 0 al 9), guión, / , ., espacio, coma
        public const string ExpresionRegularNumeroCasaDireccion = @"^[0-9_\-:/.,\s]*$";

        //Primer Corchete: Descripción: Caracteres para nombre de periodo academico:
        //letras, números(del 0 al 9), guión bajo, guión, /, espacio
        public const string ExpresionRegularNombrePeriodoAcademico = @"^[A-Za-z0-9ÑñÁÉÍÓÚáéíóú_\-/\s]*$";

        //Primer Corchete: Descripción: Caracteres comunes utilizados por la normativa para una denominacion:
        //Caracteres latinos, coma, punto, slash, guión bajo, grado, guion, espacio, dos puntos, 
        public const string ExpresionRegularDenominacion = @"^[-,./:_ºa-zA-Z0-9ÑñÁÉÍÓÚáéíóú\s]*$";

        //Expresion regular (expresión regular simple) que valida un correo electrónico estándar ya que esta es la más utilizada
        public const string ExpresionRegularCorreoElectronico = @"^[\w-]+(\.[\w-]+)*@([a-z0-9-]+(\.[a-z0-9-]+)*?\.[a-z]{2,6}|(\d{1,3}\.){3}\d{1,3})(:\d{4})?$";      

        //Expresión regular que valida un número telefónico de 6 a 10 dígitos con prefijos opcionales separados por guión
        public const string ExpresionRegularNumeroTelefonico = @"^(((\d{1,3})\-)?((\d{1,2})\-)?\-?\d{6,10})?$";

        //Primer Corchete: Descripción: Caracteres comunes utilizados por la normativa para una Identificacion:
        //Caracteres latinos (mayúsculas y minúsculas), números(del 0 al 9), caracteres: guión, coma, guion bajo, caracteres ASCII de la ñ española y punto.
        public const string ExpresionRegularIdentificacion = @"^[a-zA-Z0-9,._ñÑ-]*$";

        /// <summary>
        /// Rejects only '&gt;', '&lt;' and '^'; the caret inside the class is a literal.
        /// </summary>
        public const string ExpresionRegularDescripcionSinMayorMenorQue = @"^[^>^<]*$";

        /// <summary>
        /// Single digits only: "1,2,3" matches, "12,3" does not; a trailing comma is accepted.
        /// </summary>
        public const string ExpresionRegularIdentificadoresSeparadoComas = @"^([0-9],?)*$";

        /// <summary>
        /// First character may be any case letter; the rest must be uppercase letters or digits,
        /// e.g. "sA1" matches, "Ab" does not.
        /// </summary>
        public const string ExpresionRegularCodigoSistemaEvaluacion = @"^[a-zA-Z][A-Z0-9]*$";

        public const string ExpresionRegularFormulaSinArroba = @"^[^@]*$";

        /// <summary>
        /// Smallest identifier accepted as valid.
        /// </summary>
        public const int MinimoIdentificadorValido = 1;
    }
}
