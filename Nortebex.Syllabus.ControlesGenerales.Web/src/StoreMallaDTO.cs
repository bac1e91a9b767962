using System;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Fila de la malla de matriculación: un nivel con el total de sus créditos. Las celdas
    /// column_N toman el valor por omisión de su campo en el store.
    /// </summary>
    [Serializable]
    public class StoreMallaDTO
    {
        public int Nivel { get; set; }

        public string NivelNombre { get; set; }

        public int Row { get; set; }

        public int Total { get; set; }
    }
}
