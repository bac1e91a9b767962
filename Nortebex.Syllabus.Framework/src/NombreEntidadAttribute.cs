/*
 * Composite validation attribute for an entity name, made of three inner checks: an upper-case
 * check, the general name pattern and a maximum string length of 80.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// La descripción a la entidad es un Atributo que es compuesta
    /// de atributos simples:
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NombreEntidadAttribute : AbstractValidacionCompuesta
    {
        public NombreEntidadAttribute()
        {
            NombreAmigable = Recursos.Nombre;
        }

        public override void AgregarValidacionesInternas()
        {
            // The upper-case check is the only difference from NombreAttribute, which repeats the
            // same pattern and the same 80-character limit.
            ListadoValidacionesInternas.Add(new MayusculasAttribute());
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombre));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
        }
    }
}
