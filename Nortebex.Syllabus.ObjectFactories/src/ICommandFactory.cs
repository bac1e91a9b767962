/*
 * Runs a command business object through Update, returning an untyped result.
 */
using Csla.Core;
namespace Nortebex.Syllabus.ObjectFactories
{
    public interface ICommandFactory<T> where T : IBusinessObject
    {
        object Update(T criteria);
    }
}
