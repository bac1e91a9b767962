/*
 * Serializable data holder carrying an educational component id, an impediment type name and its
 * description.
 */
using System;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [Serializable]
    public class VisualizaImpedimentosDTO
    {
        public int? ComponenteEducativoid { get; set; }

        public string TipoImpedimentoNombre { get; set; }

        public string Descripcion { get; set; }
    }
}
