namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Parámetro que recibe una actividad (<see cref="IActividad{TParametro,TResultado}"/>).
    /// </summary>
    public interface IActividadParametro
    {
    }
}
