/*
 * Contract exposing read-only RequisitoId as a decimal, RequisitoCodigo and RequisitoNombre, plus
 * an integer Id that callers may also set.
 */
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;
using Csla;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    public interface IServicioRequisitoInfo
    {
        decimal RequisitoId { get; }

        string RequisitoCodigo { get; }

        string RequisitoNombre { get; }


        int Id { get; set; }

    }
}
