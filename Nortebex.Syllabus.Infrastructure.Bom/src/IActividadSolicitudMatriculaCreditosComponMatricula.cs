namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Actividad de la solicitud de matrícula que limita el número máximo de créditos o de
    /// componentes educativos (actividad VALAUTOMATICACOM).
    /// </summary>
    public interface IActividadSolicitudMatriculaCreditosComponMatricula
    {
    }
}
