namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Resultado que devuelve una actividad (<see cref="IActividad{TParametro,TResultado}"/>).
    /// </summary>
    public interface IActividadResultado
    {
    }
}
