using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Matricula.BL
{
    /// <summary>
    /// Potencial de matriculación de un estudiante dispuesto como malla: los niveles (filas), la
    /// distribución de créditos por grupo y los componentes educativos que puede tomar.
    /// </summary>
    [Serializable]
    public class PotencialMallaMatriculacion
    {
        public List<PotencialMallaMatriculacionNiveles> Niveles { get; private set; }
        public List<PotencialMallaMatriculacionGrupos> DistribucionCreditos { get; private set; }
        public List<PotencialMallaMatriculacionComponente> Componentes { get; private set; }

        public PotencialMallaMatriculacion()
        {
            Niveles = new List<PotencialMallaMatriculacionNiveles>();
            DistribucionCreditos = new List<PotencialMallaMatriculacionGrupos>();
            Componentes = new List<PotencialMallaMatriculacionComponente>();
        }
    }
}
