namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: comando que se ejecuta en el servidor.
    /// </summary>
    public interface ICommand
    {
    }
}
