using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
   /// <summary>
    /// Validacion compuesta que valida que la formula no puede tener caracter @
    /// y tenga maxima longitud cadena de 4000.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
   public sealed class FormulaSinArrobaAttribute : AbstractValidacionCompuesta
    {
       /// <summary>
       /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Formula.
       /// </summary>
       public FormulaSinArrobaAttribute()
       {
           this.NombreAmigable= Nortebex.Syllabus.Recursos.BL.Textos.Formula;
       }

       /// <summary>
       /// Ingresa las validacion de  Expresion Regular para no aceptar caracter arroba y Maxima Longitud Cadena de 4000.
       /// </summary>
       public override void AgregarValidacionesInternas()
       {
           // Rejects any '@' anywhere in the text; empty input matches.
           ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(@"^[^@]*$"));
           // Caps the length at 4000 characters.
           ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(4000));
       }
   }
}
