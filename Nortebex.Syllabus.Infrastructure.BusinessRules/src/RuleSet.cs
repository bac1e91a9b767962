namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Define las propiedades y métodos básicos de un conjunto de reglas.
    /// </summary>
    public abstract class RuleSet : IRuleSet
    {
        /// <summary>
        /// Establece las reglas que formarán parte del conjunto de reglas.
        /// </summary>
        public abstract void SetRules();

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleSet.
        /// </summary>
        protected RuleSet()
        {
            // Every collection starts non-null and empty, so subclasses can use them right away.
            Rules = new RuleStatements();
            InputArguments = new RuleArguments();
            OutputArguments = new RuleArguments();
            ContextArguments = new RuleArguments();
        }

        /// <summary>
        /// Obtiene o establece las reglas que de acuerdo al estilo de codificación son implementadas en el motor de reglas.
        /// </summary>
        public RuleStatements Rules { get; set; }

        /// <summary>
        /// Obtiene o establece los elementos de entrada a ser procesados por las reglas.
        /// </summary>
        public RuleArguments InputArguments { get; set; }

        /// <summary>
        /// Obtiene o establece los elementos de salida que son generados de acuerdo a las reglas.
        /// </summary>
        public RuleArguments OutputArguments { get; set; }

        /// <summary>
        /// Obtiene o establece los elementos adicionales a requeridos por las reglas durante su procesamiento.
        /// </summary>
        public RuleArguments ContextArguments { get; set; }

        /// <summary>
        /// Ejecuta cada una de las reglas definidas en el motor de reglas.
        /// </summary>
        public virtual void EvaluateRules()
        {
            // Rules are built on the first evaluation only. A SetRules that adds nothing runs
            // again on every call, and after ClearRules it runs again on the next evaluation.
            if (Rules.Count == 0)
                SetRules();
            // Rules are evaluated in the order they were added; an exception stops the remaining
            // rules.
            foreach (var rule in Rules)
                rule.Evaluate();
        }

        /// <summary>
        /// Limpia o elimina todas las reglas definidas en el motor de reglas.
        /// </summary>
        public void ClearRules()
        {
            // Rule names are freed, so a later SetRules can add the same names again without
            // DuplicatedRuleException.
            Rules.Clear();
        }
    }
}
