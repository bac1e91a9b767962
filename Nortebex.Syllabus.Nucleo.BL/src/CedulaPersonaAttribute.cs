using System;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Valida el dato correspondiente a cedula.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class CedulaPersonaAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CedulaPersonaAttribute()
        {
            // The friendly name is the invalid-ID message itself, so the field name shown is that
            // text.
            NombreAmigable = Mensajes.CedulaNoValida;
        }

        /// <summary>
        /// Agregar los criterios de validaciones a la lista
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // The message is set here so any failure of the ID check shows the invalid-ID text.
            var cedulaAttr = new CedulaAttribute();
            cedulaAttr.ErrorMessage = Mensajes.CedulaNoValida;
            ListadoValidacionesInternas.Add(cedulaAttr);
        }
    }
}
