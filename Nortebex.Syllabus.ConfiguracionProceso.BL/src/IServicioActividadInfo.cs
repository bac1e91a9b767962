/*
 * Contract exposing a settable integer Id and read-only Nombre and Codigo.
 */
namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
	public interface IServicioActividadInfo 
	{
        int Id { get; set; }

        string Nombre { get; }

        string Codigo { get; }

    }
}
