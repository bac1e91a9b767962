/*
 * Composite validation for a process date, applied to PublicacionCriteria.FechaProceso: it sets
 * the friendly name from Textos.FechaProceso and adds one inner rule to
 * ListadoValidacionesInternas.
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
    /// controla la validacion de la fecha de proceso 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,AllowMultiple=false)]
    public class FechaProcesoAttribute : AbstractValidacionCompuesta
    {



        public FechaProcesoAttribute() 
        {

            NombreAmigable = Textos.FechaProceso;
            
        }

        public override void AgregarValidacionesInternas()
        {
            // Only the date-validity rule is added here. Unlike NombreFlujoAttribute, there is no
            // required-value rule.
            ListadoValidacionesInternas.Add(new FechaValidaAttribute());
        }

   
    }
}
