/*
 * Declares a generic Aplicar method that returns a boolean for each type argument.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    public interface IAplicarReglasAutorizacion
    {
        bool Aplicar<T>();
    }
}
