using System;

namespace Nortebex.Syllabus.Framework.Common.Util
{
    /// <summary>
    /// Conversiones entre los valores del negocio y su representación en la base de datos: los
    /// Guid viajan como 32 caracteres hexadecimales, los booleanos como "S"/"N" y los estados
    /// como "A"/"I".
    /// </summary>
    public static class UtilConvert
    {
        /// <summary>
        /// Guid a partir de su texto; una cadena vacía o nula es <see cref="Guid.Empty"/>.
        /// </summary>
        public static Guid StringToGuid(string value)
        {
            return string.IsNullOrEmpty(value) ? Guid.Empty : new Guid(value);
        }

        /// <summary>
        /// Texto de 32 caracteres hexadecimales en mayúsculas del Guid.
        /// </summary>
        public static string GuidToString(Guid value)
        {
            return value.ToString("N").ToUpperInvariant();
        }

        /// <summary>
        /// Verdadero cuando el valor es <see cref="ConstantesFramework.VALOR_VERDAD"/>.
        /// </summary>
        public static bool ToBool(string value)
        {
            return value == ConstantesFramework.VALOR_VERDAD;
        }

        public static string ToString(bool value)
        {
            return value ? ConstantesFramework.VALOR_VERDAD : ConstantesFramework.VALOR_FALSO;
        }

        /// <summary>
        /// Verdadero cuando el estado es <see cref="ConstantesFramework.VALOR_ACTIVO"/>.
        /// </summary>
        public static bool ToBoolFromStateActivoInactive(string value)
        {
            return value == ConstantesFramework.VALOR_ACTIVO;
        }
    }
}
