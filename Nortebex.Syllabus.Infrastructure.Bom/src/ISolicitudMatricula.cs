using System.Collections.Generic;

namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Solicitud de matrícula que validan las reglas de parametrización.
    /// </summary>
    public interface ISolicitudMatricula
    {
        int SistemaEstudiosId { get; set; }

        int ModalidadId { get; set; }

        int NivelAcademicoId { get; set; }

        int ProgramaAcademicoId { get; set; }

        /// <summary>
        /// Créditos de los componentes educativos solicitados.
        /// </summary>
        int TotalCreditos { get; set; }

        /// <summary>
        /// Número de componentes educativos solicitados.
        /// </summary>
        int TotalComponentes { get; set; }

        /// <summary>
        /// Componentes educativos solicitados, con sus horarios.
        /// </summary>
        IList<IComponenteEducativo> ComponentesEducativos { get; }
    }
}
