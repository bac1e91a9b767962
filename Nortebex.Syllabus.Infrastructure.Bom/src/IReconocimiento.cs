namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Entrada de las reglas de reconocimiento. ILOGRuleEngineService asigna un argumento al
    /// parámetro del conjunto de reglas cuyo tipo se llama como su primera interfaz sin la "I".
    /// </summary>
    public interface IReconocimiento
    {
    }
}
