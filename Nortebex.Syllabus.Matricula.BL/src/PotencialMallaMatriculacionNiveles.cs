using System;

namespace Nortebex.Syllabus.Matricula.BL
{
    /// <summary>
    /// Nivel de la malla de matriculación (una fila); los niveles cero o negativos agrupan los
    /// componentes fuera de la estructura por niveles.
    /// </summary>
    [Serializable]
    public class PotencialMallaMatriculacionNiveles
    {
        public int Id { get; set; }

        /// <summary>
        /// Número del nivel en romanos, como se muestra.
        /// </summary>
        public string NombreRomano { get; set; }
    }
}
