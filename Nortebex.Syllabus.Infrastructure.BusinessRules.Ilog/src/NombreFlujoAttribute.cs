/*
 * Composite validation for a flow name, applied to PublicacionCriteria.NombreFlujo: it sets the
 * friendly name from Textos.NombreFlujo and adds two inner rules, a required value and a maximum
 * length.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla.Core;
using Csla.Rules;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    /// <summary>
    /// Atributo validador que 
    /// controla la validnacion de nombre del flujo 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,AllowMultiple=false)]
    public class NombreFlujoAttribute : AbstractValidacionCompuesta
    {



        public NombreFlujoAttribute() 
        {

            NombreAmigable = Textos.NombreFlujo;
            
        }

        public override void AgregarValidacionesInternas()
        {
            ListadoValidacionesInternas.Add(new RequeridoAttribute());
            // A 255-character name passes this rule, while a 256-character name fails it.
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(255));
        }

   
    }
}
