/*
 * Authorization strategy that registers no rules and always reports success.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    public class AplicarReglasAutorizacionVacia : IAplicarReglasAutorizacion
    {
        public bool Aplicar<T>()
        {
            return true;
        }
    }
}
