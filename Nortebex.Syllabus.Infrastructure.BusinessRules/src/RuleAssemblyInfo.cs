using System.Reflection;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Representa la información de un ensamblado (dll) asociado al motor de reglas.
    /// </summary>
    public class RuleAssemblyInfo
    {
        /// <summary>
        /// Obtiene el nombre completo del ensamblado (dll).
        /// </summary>
        public string Fullname
        {
            get { return Assembly.FullName; }
        }

        /// <summary>
        /// Obtiene o establece el título del ensamblado.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Establece o obtiene la descripción del ensamblado.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Obtiene o establece el ensamblado que representa el archivo del motor de reglas.
        /// </summary>
        public Assembly Assembly { get; set; }

        internal RuleAssemblyInfo(string title,
                                  string description,
                                  Assembly assembly)
        {
            Title = title;
            Description = description;
            Assembly = assembly;
        }

        /// <summary>
        /// Devuelve una cadena que representa el objeto actual.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}:{1}", Title, Description);
        }
    }
}
