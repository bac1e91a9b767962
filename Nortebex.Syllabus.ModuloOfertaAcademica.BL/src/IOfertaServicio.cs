namespace Nortebex.Syllabus.ModuloOfertaAcademica.BL
{
    /// <summary>
    /// Servicio de la oferta académica para la interfaz de usuario; el contenedor lo entrega como
    /// <see cref="GestorOfertaServicio"/>. Ningún código le pide operaciones todavía.
    /// </summary>
    public interface IOfertaServicio
    {
    }
}
