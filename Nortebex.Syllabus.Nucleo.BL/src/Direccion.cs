using System;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using Csla;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
   /// <summary>
    /// Clase que implementa la configuración de calles de una dirección
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class CalleDireccionAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// NombreAmigable is the field name used in validation messages.
        /// </summary>
        public CalleDireccionAttribute()
        { NombreAmigable = "Calle Principal"; }

        /// <summary>
        /// Agrega las validaciones necesarias de una calle de una dirección.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Length is checked first, then characters; a value over 80 characters fails even if
            // every character is allowed.
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(80));
            // The star allows the empty string; besides the listed punctuation, letters and
            // digits, the pattern accepts whitespace, accented vowels, Ñ and a few umlaut and
            // Cyrillic letters.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[-,‘./:_&();+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\\säëïöüÄЁЇÖÜ]*$"));
        }
    }

    /// <summary>
    /// Clase que implementa la configuración de barrios de direcciones
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class BarrioDireccionAttribute : AbstractValidacionCompuesta
    {
        public BarrioDireccionAttribute()
        { NombreAmigable = "Barrio"; }

        /// <summary>
        /// Agrega las validaciones necesarias de los barrios de direcciones.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Same 80 length limit and character set as the main street field.
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(80));
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[-,‘./:_&();+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\\säëïöüÄЁЇÖÜ]*$"));
        }
    }

    /// <summary>
    /// Clase que implementa la configuración de edificios de direcciones
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class EdificioDireccionAttribute : AbstractValidacionCompuesta
    {
        public EdificioDireccionAttribute()
        { NombreAmigable = "Edificio"; }

        /// <summary>
        /// Agrega las validaciones necesarias de los edificios de direcciones
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Same 80 length limit and character set as the street and neighborhood fields.
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(80));
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[-,‘./:_&();+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\\säëïöüÄЁЇÖÜ]*$"));
        }
    }

    /// <summary>
    /// Clase que implementa la configuración de departamentos de direccioens
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DepartamentoDireccionAttribute : AbstractValidacionCompuesta
    {
        public DepartamentoDireccionAttribute()
        { NombreAmigable = "Departamento"; }

        /// <summary>
        /// Agrega las validaciones necesarias de los departmentos de direccioens
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Apartment values allow at most 15 characters, with the same character set as street.
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(15));
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[-,‘./:_&();+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\\säëïöüÄЁЇÖÜ]*$"));
        }
    }

    /// <summary>
    /// Clase que implementa la configuración de oficinas de direcciones
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class OficinaDireccionAttribute : AbstractValidacionCompuesta
    {
        public OficinaDireccionAttribute()
        { NombreAmigable = "Oficina"; }

        /// <summary>
        /// Agrega las validaciones necesarias de las oficinas de dreciones
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Office values allow at most 15 characters, with the same character set as street.
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(15));
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[-,‘./:_&();+#'a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\\säëïöüÄЁЇÖÜ]*$"));
        }
    }

    /// <summary>
    /// Clase que implementa la configuración de referencias de dirección
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ReferenciaDireccionAttribute : AbstractValidacionCompuesta
    {
        public ReferenciaDireccionAttribute()
        { NombreAmigable = "un Lugar cerca"; }

        /// <summary>
        /// Agrega las validaciones necesarias de las referencias de direccion
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // References allow up to 255 characters.
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(255));
            // A different set from the other fields: it accepts a double quote and
            // backslash-escaped hyphen but not parentheses, the umlaut letters or the special
            // opening quote; empty is allowed.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú_,./;':+\\-#&\\s\"]*$"));
        }
    }

    /// <summary>
    /// Clase que implementa la configuración de número de casa de direcciones
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class NumeroCasaDireccionAttribute : AbstractValidacionCompuesta
    {
        public NumeroCasaDireccionAttribute()
        { NombreAmigable = "numero de casa"; }

        /// <summary>
        /// Agrega las validaciones necesarias de los números de casa de direcciones
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            this.ListadoValidacionesInternas.Add
                        (new MaximaLongitudCadenaAttribute(15));
            // House numbers accept only letters without accents, digits, comma, dot, underscore
            // and hyphen, with no spaces; for example "12-A" passes and "12 A" fails.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[a-zA-Z0-9,._-]*$"));
        }
    }
}
