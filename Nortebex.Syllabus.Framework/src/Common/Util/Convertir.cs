using System;

namespace Nortebex.Syllabus.Framework.Common.Util
{
    public static class Convertir
    {
        /// <summary>
        /// Entero de un valor leído de la base de datos; nulo cuando el valor es nulo.
        /// </summary>
        public static int? ToIntNullable(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }
            return Convert.ToInt32(value);
        }
    }
}
