namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Variación del programa académico que se aplica en la primera matrícula del estudiante
    /// (actividad VARPROACAESTUPR).
    /// </summary>
    public interface IVariacionPrimeraMatricula
    {
    }
}
