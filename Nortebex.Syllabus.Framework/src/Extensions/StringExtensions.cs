namespace Nortebex.Syllabus.Framework.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Quita el sufijo indicado del final de la cadena, si lo tiene.
        /// </summary>
        public static string RemoveAtEnd(this string value, string suffix)
        {
            return value.EndsWith(suffix) ? value.Substring(0, value.Length - suffix.Length) : value;
        }

        /// <summary>
        /// Un nombre de lista en plural termina en "s" (PersonaDireccions).
        /// </summary>
        public static bool IsPlural(this string value)
        {
            return value.EndsWith("s");
        }

        /// <summary>
        /// El singular del nombre de una lista: sin la "s" final (PersonaDireccions, PersonaDireccion).
        /// </summary>
        public static string ToSingular(this string value)
        {
            return value.RemoveAtEnd("s");
        }
    }
}
