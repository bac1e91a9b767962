using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Colección que representa los elementos de entrada y salida requeridos durante la ejecución de las reglas del 
    /// motor de reglas.
    /// </summary>
    public class RuleArguments : List<RuleArgument>
    {
        /// <summary>
        /// Obtiene un argumento de acuerdo a su clave.
        /// </summary>
        public RuleArgument this[string key]
        {
            // SingleOrDefault throws InvalidOperationException if two entries share a key, and it
            // returns null when the key is not present.
            get
            {
                RuleArgument result = this.SingleOrDefault(x => x.Key == key);
                return result;
            }
        }

        /// <summary>
        /// Agrega un elemento a la colección de slementos de entrada y salida, especificando la clave y el valor del elemento.
        /// </summary>
        /// <param name="key">Clave que identifica al elemento dentro de la colección.</param>
        /// <param name="value">Valor del elemento.</param>
        /// <returns>Nortebex.Syllabus.Infrastructure.BusinessRules.RuleArguments</returns>
        public RuleArguments Add(string key,
                                 object value)
        {
            // Keys must be unique. A duplicate throws InvalidOperationException before anything is
            // added, which keeps the indexer's SingleOrDefault from failing.
            if (Contains(key))
                throw new InvalidOperationException();

            var argument = new RuleArgument();
            argument.Key = key;
            argument.SetValue(value);
            Add(argument);
            // Returning the collection lets calls be chained, for example args.Add("a",
            // 1).Add("b", 2).
            return this;
        }

        private bool Contains(string key)
        {
            // A linear scan, so each Add costs O(n) and n additions cost O(n²).
            return this.SingleOrDefault(x => x.Key == key) != null;
        }
    }
}
