using System;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Valor de un ámbito de una <see cref="Parametrizacion"/>. El valor es texto: el Id del
    /// elemento
    /// elegido en una lista, o lo escrito en un campo de texto o número.
    /// </summary>
    [Serializable]
    public class ParametrizacionDetalle
    {
        /// <summary>
        /// Solo este ensamblado (y su acceso a datos) asigna el Id.
        /// </summary>
        public int Id { get; internal set; }
        public string Valor { get; set; }
        public int AmbitoNegocioId { get; set; }
        public int VariableNegocioId { get; set; }
        public string VariableNegocioNombre { get; set; }
        public int VersionRegistro { get; set; }
        public string Nombre { get; set; }
        public string CodigoVariableNegocio { get; set; }
        internal string OrigenDato { get; set; }

        /// <summary>
        /// Devuelve un detalle con los números en cero y los textos en null.
        /// </summary>
        public static ParametrizacionDetalle New()
        {
            return new ParametrizacionDetalle();
        }

        internal ParametrizacionDetalle()
        {
        }
    }
}
