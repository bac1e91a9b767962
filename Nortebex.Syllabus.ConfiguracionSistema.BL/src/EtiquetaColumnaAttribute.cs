using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Validación compuesta de la etiqueta con la que se muestra la columna de un atributo
    /// configurable: caracteres de nombre (mayúsculas y minúsculas) y a lo sumo 80.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class EtiquetaColumnaAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Etiqueta.
        /// </summary>
        public EtiquetaColumnaAttribute()
        {
            NombreAmigable = "Etiqueta";
        }

        /// <summary>
        /// Ingresa las validaciones de ExpresionRegular de nombre y Maxima Longitud Cadena de 80.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombre));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
        }
    }
}
