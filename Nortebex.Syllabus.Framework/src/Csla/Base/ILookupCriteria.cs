/*
 * Exposes two read-only members: a Codigo string and a SinNoDefinido flag.
 */
namespace Nortebex.Syllabus.Framework.Csla.Base
{
    public interface ILookupCriteria
    {
        string Codigo { get; }

        bool SinNoDefinido { get; }
    }
}
