using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Permite especificar un nombre amigable o descriptivo de la regla o motor de reglas.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class RuleSetFriendlyNameAttribute : Attribute
    {
        /// <summary>
        /// Set only in the constructor; the friendly name cannot change after the attribute is
        /// applied to a class.
        /// </summary>
        private readonly string _friendlyName;

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleSetFriendlyNameAttribute con un nombre amigable o descriptivo.
        /// </summary>
        /// <param name="friendlyName">Nombre amigable o descriptivo de la regla. Por ejemplo EditionOpeningRule, EnrollmentPeriodNotOpenedRuleSet</param>
        public RuleSetFriendlyNameAttribute(string friendlyName)
        {
            // The value is kept as given. When a rule set has no such attribute, the engine lists
            // its friendly name as a placeholder instead.
            _friendlyName = friendlyName;
        }

        /// <summary>
        /// Obtiene el nombre amigable o descriptivo de la regla.
        /// </summary>
        public string FriendlyName
        {
            get { return _friendlyName; }
        }
    }
}
