using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.Matricula.BL
{
    /// <summary>
    /// Componente educativo del potencial de matriculación en un nivel de la malla. Row y Column
    /// los llena la interfaz al ubicarlo en la malla.
    /// </summary>
    [Serializable]
    public class PotencialMallaMatriculacionComponente
    {
        public PotencialMallaMatriculacionComponente()
        {
            RequisitosIds = new List<int>();
        }

        public PotencialMallaMatriculacionComponente(int componenteEducativoId, int nivel)
            : this()
        {
            ComponenteEducativoId = componenteEducativoId;
            Nivel = nivel;
        }

        /// <summary>
        /// Identifica el componente en el potencial: un mismo componente puede estar en más de un
        /// nivel.
        /// </summary>
        public string Id
        {
            get { return string.Format("{0}_{1}", ComponenteEducativoId, Nivel); }
        }

        public int ComponenteEducativoId { get; private set; }
        public int Nivel { get; private set; }

        /// <summary>
        /// Nivel en cuya fila se muestra el componente.
        /// </summary>
        public int NivelVisualizacion { get; set; }

        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int Estado { get; set; }
        public string EstadoNombre { get; set; }
        public int NumeroCreditos { get; set; }
        public int Reprobaciones { get; set; }
        public int EtiquetaOfertaComponenteId { get; set; }
        public int GrupoSistemaEstudioId { get; set; }
        public string GrupoSistemaEstudioCodigo { get; set; }
        public string GrupoSistemaEstudioNombre { get; set; }
        public string GrupoSistemaEstudioColor { get; set; }
        public int VariacionGrupoSistemaEstudioId { get; set; }
        public int ResponsableId { get; set; }
        public string ResponsableNombre { get; set; }
        public string TipoResponsableNombre { get; set; }
        public bool DentroEstructuraCurricular { get; set; }
        public bool DentroPotencialEstudiante { get; set; }
        public bool EstaEnOferta { get; set; }
        public bool EstaAprobado { get; set; }
        public bool PuedeTomarEstudiante { get; set; }

        /// <summary>
        /// Si el componente se muestra en la columna de su grupo y no en su nivel.
        /// </summary>
        public bool Agrupado { get; set; }

        /// <summary>
        /// Identificadores de los componentes que son requisito de este.
        /// </summary>
        public List<int> RequisitosIds { get; set; }

        public int Row { get; set; }
        public int Column { get; set; }
    }
}
