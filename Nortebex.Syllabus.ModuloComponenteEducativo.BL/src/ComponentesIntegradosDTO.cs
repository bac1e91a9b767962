using System;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Integrante de un componente educativo, con la modalidad en que se oferta.
    /// </summary>
    [Serializable]
    public class ComponentesIntegradosDTO
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int ModalidadId { get; set; }
        public int? Creditos { get; set; }
    }
}
