using System;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Componente obligatorio que el estudiante no puede matricular.
    /// </summary>
    [Serializable]
    public class ComponentesObligatoriosDTO
    {
        public string ComponenteEducativoNombre { get; set; }
    }
}
