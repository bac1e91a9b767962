/*
 * Declares two lookups of RequisitoDTO lists by codigo: one paged from start with an out total,
 * one unpaged.
 */
using System.Collections.Generic;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    public interface IRequisitoServicio
    {
        List<RequisitoDTO> GetRequisitos(string codigo, int start, out int total);
        List<RequisitoDTO> GetRequisitos(string codigo);
    }
}
