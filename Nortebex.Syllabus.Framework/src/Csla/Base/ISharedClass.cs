/*
 * Generic contract with a settable CodigoFuncionalidad and a Save that takes a code and returns T.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [NotAuthorize]
    public interface ISharedClass<T>
    {
        string CodigoFuncionalidad { get; set; }
        T Save(string codigoFuncionalidad);
    }
}
