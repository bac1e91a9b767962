namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Autorizador de acceso al Sistema
    /// </summary>
    public interface IAccessAuthorizer
    {
        /// <summary>
        /// Agrega a la colección de reglas una nueva regla de acceso
        /// </summary>
        /// <param name="rule"><see cref="IAccessRule">Regla</see> a añadir</param>
        void AppendAccessRule(IAccessRule rule);

        /// <summary>
        /// Verifica las reglas de acceso al sistema para poder ingresar 
        /// </summary>
        void CheckRules(string codigoSistema, string username);

        /// <summary>
        /// Cantidad de reglas registradas
        /// </summary>
        int RuleAccessCount { get; }
    }
}
