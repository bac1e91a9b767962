/*
 * Shared IAction whose Letter 'O' is appended to a type name to form the role that
 * AplicarReglasAutorizacion allows for fetching that type.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ActionRead : IAction
    {
        private static readonly ActionRead m_instance = new ActionRead();

        private ActionRead()
        {
        }

        public static ActionRead Instance
        {
            get { return m_instance; }
        }

        public char Letter
        {
            get { return 'O'; }
        }

        public string Alias
        {
            get { return "Leer"; }
        }
    }
}
