using System;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio con el que se obtiene la identidad de un usuario: su login y la sesión que tiene
    /// abierta.
    /// </summary>
    [Serializable]
    public class SyUsernameCriteria
    {
        public SyUsernameCriteria(string userName, int sessionId)
        {
            UserName = userName;
            SessionId = sessionId;
        }

        public string UserName { get; private set; }

        public int SessionId { get; private set; }
    }
}
