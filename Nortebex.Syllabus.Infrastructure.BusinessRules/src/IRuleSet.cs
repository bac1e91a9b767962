namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Define las propiedades y métodos de un conjunto de reglas.
    /// </summary>
    public interface IRuleSet
    {
        /// <summary>
        /// Obtiene o establece las reglas que de acuerdo al estilo de codificación son implementadas en el motor de reglas.
        /// </summary>
        RuleStatements Rules { get; }

        /// <summary>
        /// Obtiene o establece los elementos de entrada a ser procesados por las reglas.
        /// </summary>
        RuleArguments InputArguments { get; set; }

        /// <summary>
        /// Obtiene o establece los elementos de salida que son generados de acuerdo a las reglas.
        /// </summary>
        RuleArguments OutputArguments { get; set; }

        /// <summary>
        /// Obtiene o establece los elementos adicionales a requeridos por las reglas durante su procesamiento.
        /// </summary>
        RuleArguments ContextArguments { get; set; }

        /// <summary>
        /// Ejecuta cada una de las reglas definidas en el motor de reglas.
        /// </summary>
        void EvaluateRules();

        /// <summary>
        /// Establece las reglas que formarán parte del conjunto de reglas.
        /// </summary>
        void SetRules();

        /// <summary>
        /// Limpia o elimina todas las reglas definidas en el motor de reglas.
        /// </summary>
        void ClearRules();
    }
}
