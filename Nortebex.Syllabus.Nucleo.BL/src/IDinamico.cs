/*
 * An entity that exposes its dynamic properties through a read-only getter.
 */
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public interface IDinamico : IEntity
    {
        PropiedadDinamicas PropiedadesDinamicas { get; }
    }
}
