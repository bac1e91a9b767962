using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Validación compuesta de la descripción de la columna de un atributo configurable: cualquier
    /// texto sin los caracteres &lt;, &gt; y ^, de a lo sumo 255.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DescripccionColumnaAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Descripcion.
        /// </summary>
        public DescripccionColumnaAttribute()
        {
            NombreAmigable = Textos.Descripcion;
        }

        /// <summary>
        /// Ingresa las validaciones de ExpresionRegular y Maxima Longitud Cadena de 255.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularDescripcionSinMayorMenorQue));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(255));
        }
    }
}
