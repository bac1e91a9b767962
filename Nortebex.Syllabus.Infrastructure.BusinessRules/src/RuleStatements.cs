using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Colección de reglas (RuleStatement) de acuerdo al motor de reglas.
    /// </summary>
    public class RuleStatements : List<RuleStatement>
    {
        /// <summary>
        /// Agrega un nuevo elemento de regla al motor. Debe tener un nombre único, en caso contrario se lanzará una excepción y el proceso de
        /// ejecución de reglas será interrumpido.
        /// </summary>
        /// <param name="name">Nombre o identificador de la regla</param>
        /// <returns></returns>
        public RuleStatement Add(string name)
        {
            // A duplicate name throws before anything is added, which keeps names unique for On
            // and for SingleOrDefault.
            if (!Contains(name))
            {
                var rule = new RuleStatement(name);
                Add(rule);
                // The new rule is returned so the caller can go on configuring it.
                return rule;
            }
            throw new DuplicatedRuleException();
        }

        /// <summary>
        /// Obtiene la regla identificada por el nombre especificado. En caso de no encontrarse una regla con el nombre, se lanza una excepcion
        /// y el proceso de ejecución de las reglas es interrumpido.
        /// </summary>
        /// <param name="name">Nombre o identificador de la regla a ser referenciada.</param>
        /// <returns></returns>
        public RuleStatement On(string name)
        {
            // An unknown name throws instead of returning null, which stops the rule set's
            // evaluation.
            var rule = this.SingleOrDefault(x => x.Name == name);
            if (rule == null)
                throw new NonExistingRuleException();
            return rule;
        }

        private bool Contains(string name)
        {
            // This is a linear lookup by name with no extra rules: the default string equality is
            // case-sensitive.
            return this.SingleOrDefault(x => x.Name == name) != null;
        }
    }
}
