namespace Nortebex.Syllabus.ModuloOfertaAcademica.BL
{
    /// <summary>
    /// Implementación de <see cref="IOfertaServicio"/> que registra el contenedor (UIRegistry).
    /// </summary>
    public class GestorOfertaServicio : IOfertaServicio
    {
    }
}
