/*
 * Exposes one read-write integer property, VersionRegistro, for implementing types.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    public interface IVersionable
    {
        int VersionRegistro { get; set; }
    }
}
