/*
 * Contract for checking a username and password, and whether usernames compare strictly.
 */
using System.Security.Principal;

namespace Nortebex.Syllabus.Framework.Core
{
    public interface IAuthentication
    {
        bool Authenticate(string username, string password);
        bool IsCompareStrictUserName();
    }
}
