namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Salida de las reglas de reconocimiento; como IReconocimiento, su nombre sin la "I" es el
    /// del tipo del parámetro del conjunto de reglas.
    /// </summary>
    public interface ISalida
    {
    }
}
