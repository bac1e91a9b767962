using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// La descripción a la entidad es un Atributo que es compuesta
    /// de atributos simples:
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NombreEntidadMinusculaAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Despite the name, this imposes no lowercase rule; it is the same as the plain name
        /// check.
        /// </summary>
        public NombreEntidadMinusculaAttribute()
        {
            NombreAmigable = Recursos.Nombre;
        }

        public override void AgregarValidacionesInternas()
        {
            // Identical list to the plain name attribute; keep both in step if limits change.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombre));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
        }
    }
}
