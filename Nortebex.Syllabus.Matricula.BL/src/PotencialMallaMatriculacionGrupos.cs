using System;

namespace Nortebex.Syllabus.Matricula.BL
{
    /// <summary>
    /// Grupo de la distribución de créditos del sistema de estudios y el avance del estudiante en
    /// él. Las propiedades de columna y filas las llena la interfaz al armar la malla.
    /// </summary>
    [Serializable]
    public class PotencialMallaMatriculacionGrupos
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }

        /// <summary>
        /// Si el grupo ocupa una columna propia en la malla en lugar de repartirse por niveles.
        /// </summary>
        public bool Agrupado { get; set; }

        public int CreditosAcademico { get; set; }
        public int Aprobados { get; set; }
        public int Pendiente { get; set; }

        /// <summary>
        /// Avance del estudiante en el grupo.
        /// </summary>
        public decimal Avance { get; set; }
        public decimal Porcentaje { get; set; }

        /// <summary>
        /// Si es la fila de totales.
        /// </summary>
        public bool EsTotal { get; set; }

        public int ColumnGroup { get; set; }
        public int MaxRowRender { get; set; }
        public int MinRowRender { get; set; }
        public int NroComponentesOfertados { get; set; }
    }
}
