using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Bom.Parameterization
{
    /// <summary>
    /// Componente educativo de una solicitud de matrícula; empieza sin horarios.
    /// </summary>
    [Serializable]
    public class ComponenteEducativo : IComponenteEducativo
    {
        private readonly List<IHorario> _horarios;

        public ComponenteEducativo()
        {
            _horarios = new List<IHorario>();
        }

        public IList<IHorario> Horarios
        {
            get { return _horarios; }
        }
    }
}
