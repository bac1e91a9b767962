using System;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Componente educativo obtenido por las condiciones de una forma de selección.
    /// </summary>
    [Serializable]
    public class CondicionComponenteEducativoDTO
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int? Creditos { get; set; }

        /// <summary>
        /// Número de integrantes; cero para un componente sin integrantes.
        /// </summary>
        public int NumeroHijos { get; set; }
    }
}
