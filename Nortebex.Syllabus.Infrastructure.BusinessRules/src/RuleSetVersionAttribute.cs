using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Permite especificar la versión mayor y menor de una regla o motor de reglas.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class RuleSetVersionAttribute : Attribute
    {
        /// <summary>
        /// Major and minor are kept apart; the engine joins them as "major.minor" for display, so
        /// (2, 3) appears as "2.3".
        /// </summary>
        private readonly int _majorVersion;
        private readonly int _minorVersion;

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleSetVersionAttribute especificando la versión mayor y menor.
        /// </summary>
        /// <param name="majorVersion">Número entero que representa la versión mayor de la regla o motor de reglas.</param>
        /// <param name="minorVersion">Número entero que representa la versión menor de la regla o motor de reglas.</param>
        public RuleSetVersionAttribute(int majorVersion,
                                       int minorVersion)
        {
            // No range check is made, so negative or zero values are stored and later shown as
            // given.
            _majorVersion = majorVersion;
            _minorVersion = minorVersion;
        }


        /// <summary>
        /// Obtiene la version menor de la regla.
        /// </summary>
        public int MinorVersion
        {
            get { return _minorVersion; }
        }

        /// <summary>
        /// Obtiene la versión mayor de la regla.
        /// </summary>
        public int MajorVersion
        {
            get { return _majorVersion; }
        }
    }
}
