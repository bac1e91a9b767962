using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
   /// <summary>
    /// Validacion compuesta que valida que el codigo tenga maxima longitud de 4000.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
   public sealed class FormulaAttribute : AbstractValidacionCompuesta
    {
       /// <summary>
       /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Formula.
       /// </summary>
       public FormulaAttribute()
       {
           // The resource text Formula is used as the friendly field name in error messages.
           this.NombreAmigable= Nortebex.Syllabus.Recursos.BL.Textos.Formula;
       }

       /// <summary>
       /// Ingresa las validacion de  Maxima Longitud Cadena de 4000.
       /// </summary>
       public override void AgregarValidacionesInternas()
       {
           // Caps the formula length at 4000 characters.
           ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(4000));
       }
   }
}
