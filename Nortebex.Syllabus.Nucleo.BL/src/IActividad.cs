/*
 * Ejecutar takes a parameter constrained to IActividadParametro and returns a TResultado.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    public interface IActividad<TParametro, TResultado> 
        where TParametro : IActividadParametro
    {
        TResultado Ejecutar(TParametro parametro);
    }
}
