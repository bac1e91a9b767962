using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.Matricula.BL
{
    /// <summary>
    /// Solicitud de matrícula de un estudiante en un programa académico.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SolicitudMatricula;Assembly=Nortebex.Syllabus.Matricula.BL")]
    public class SolicitudMatricula : SyEditableRootBase<SolicitudMatricula>
    {
        /// <summary>
        /// Estudiante (ente) de la solicitud.
        /// </summary>
        public int EnteId { get; internal set; }

        /// <summary>
        /// Programa académico de la solicitud.
        /// </summary>
        public int ProgramaAcademicoId { get; internal set; }

        /// <summary>
        /// Sistema de estudios del programa; su forma de aprobación decide cómo se muestra el
        /// avance.
        /// </summary>
        public SistemaEstudioSimpleInfo SistemaEstudio { get; internal set; }

        /// <summary>
        /// Identificadores de los componentes educativos obligatorios que el estudiante no puede
        /// matricular por tener impedimentos.
        /// </summary>
        public List<int> ComponentesConImpedimentos { get; internal set; }

        /// <summary>
        /// Obtiene una solicitud de matrícula por su Id.
        /// </summary>
        public static SolicitudMatricula GetSolicitudMatricula(int id)
        {
            return DataPortal.Fetch<SolicitudMatricula>(new SingleCriteria<SolicitudMatricula, int>(id));
        }

        private SolicitudMatricula()
        {
            ComponentesConImpedimentos = new List<int>();
        }
    }
}
