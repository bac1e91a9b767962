/*
 * Enumerates message kinds; Email is the only member, so its value is zero.
 */
namespace Nortebex.Syllabus.Framework
{    
    public enum MessageType
    {
        Email
    }
}
