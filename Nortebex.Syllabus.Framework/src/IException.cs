/*
 * Adds a read-write FriendlyMessage string to implementing types.
 */
namespace Nortebex.Syllabus.Framework
{
    public interface IException
    {
        string FriendlyMessage { get; set; }
    }
}
