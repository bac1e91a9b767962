/*
 * Holds a serializable enrollment request with its identifiers, credit and component totals and a
 * list of educational components that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Bom.Parameterization
{
    /// <summary>
    /// Solicitud de matrícula que se entrega a las reglas de parametrización; empieza sin
    /// componentes educativos.
    /// </summary>
    [Serializable]
    public class SolicitudMatricula : ISolicitudMatricula
    {
        private readonly List<IComponenteEducativo> _componentesEducativos;

        public SolicitudMatricula()
        {
            _componentesEducativos = new List<IComponenteEducativo>();
        }

        public int SistemaEstudiosId { get; set; }

        public int ModalidadId { get; set; }

        public int NivelAcademicoId { get; set; }

        public int ProgramaAcademicoId { get; set; }

        /// <summary>
        /// TotalCreditos and TotalComponentes are stored as set and are not computed from
        /// ComponentesEducativos, so they can disagree with the list.
        /// </summary>
        public int TotalCreditos { get; set; }

        public int TotalComponentes { get; set; }

        public IList<IComponenteEducativo> ComponentesEducativos
        {
            // Returns the backing list itself, so callers fill the request by adding to it; there
            // is no setter to replace it.
            get { return _componentesEducativos; }
        }
    }
}
