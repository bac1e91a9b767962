namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Texto de las reglas de validación incumplidas de un objeto de negocio, para mostrarlo al
    /// usuario.
    /// </summary>
    public static class ReglasValidacion
    {
        /// <summary>
        /// Las descripciones de las reglas incumplidas del objeto (no las de sus hijos), unidas por
        /// el separador; vacío si el objeto no es de negocio editable o no incumple reglas.
        /// </summary>
        public static string BrokenRuleToString(object objeto, string separador)
        {
            var negocio = objeto as global::Csla.Core.BusinessBase;
            return negocio == null ? string.Empty : string.Join(separador, negocio.BrokenRulesCollection);
        }

        public static string GetBrokenRuleToString(object objeto, string separador)
        {
            return BrokenRuleToString(objeto, separador);
        }

        public static string GetBrokenRuleToString<T>(global::Csla.BusinessBase<T> objeto, string separador)
            where T : global::Csla.BusinessBase<T>
        {
            return BrokenRuleToString(objeto, separador);
        }
    }
}
