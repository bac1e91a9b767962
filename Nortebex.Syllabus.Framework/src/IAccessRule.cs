namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Regla de Acceso al Sistema
    /// </summary>
    public interface IAccessRule
    {
        /// <summary>
        /// Nombre
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Prioridad para procesar la regla en el autorizador de acceso
        /// </summary>
        int Priority { get; set; }

        /// <summary>
        /// Aplica la regla de acceso
        /// </summary>
        void CheckRule(string codigoSistema, string username);
    }
}
