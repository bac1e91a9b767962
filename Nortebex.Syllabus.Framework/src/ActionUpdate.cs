/*
 * Shared IAction whose Letter 'A' is appended to a type name to form the role that
 * AplicarReglasAutorizacion allows for editing that type.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ActionUpdate : IAction
    {
        private static readonly ActionUpdate m_instance = new ActionUpdate();

        private ActionUpdate()
        {
        }

        public static ActionUpdate Instance
        {
            get { return m_instance; }
        }

        public char Letter
        {
            get { return 'A'; }
        }

        public string Alias
        {
            get { return "Actualizar"; }
        }
    }
}
