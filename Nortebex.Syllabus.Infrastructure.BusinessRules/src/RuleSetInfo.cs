using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Representa información de las propiedades de una regla.
    /// </summary>
    public class RuleSetInfo
    {
        /// <summary>
        /// Obtiene o establece el nombre completo de la regla
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Obtiene o establece el nombre amigable o descriptivo de la regla.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Obtiene o establece versión mayor y menor de la regla.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Obtiene o establece la descripción de la regla.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The engine passes the simple type name as fullName and the friendly name as name.
        /// </summary>
        internal RuleSetInfo(string fullName,
                             string name,
                             string version,
                             string description)
        {
            // Only Name has a private setter. The other properties stay writable by callers after
            // construction.
            FullName = fullName;
            Name = name;
            Version = version;
            Description = description;
        }

        /// <summary>
        /// Devuelve una cadena que representa el objeto actual.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An example of the format: Name "X", Version "1.0" and Description "d" give
            // "X,v1.0:d".
            return string.Format("{0},v{1}:{2}", Name, Version, Description);
        }
    }
}
