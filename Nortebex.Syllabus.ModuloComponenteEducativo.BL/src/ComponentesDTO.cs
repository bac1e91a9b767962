using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componente educativo con sus integrantes.
    /// </summary>
    [Serializable]
    public class ComponentesDTO
    {
        public ComponentesDTO()
        {
            Integrantes = new List<ComponentesIntegradosDTO>();
        }

        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int? Creditos { get; set; }

        /// <summary>
        /// Los integrantes del componente; vacía para un componente sin integrantes.
        /// </summary>
        public List<ComponentesIntegradosDTO> Integrantes { get; set; }
    }
}
