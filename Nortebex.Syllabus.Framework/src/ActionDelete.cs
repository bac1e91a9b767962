/*
 * Shared IAction whose Letter 'E' is appended to a type name to form the role that
 * AplicarReglasAutorizacion allows for deleting that type.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ActionDelete : IAction
    {
        private static readonly ActionDelete m_instance = new ActionDelete();

        private ActionDelete()
        {
        }

        public static ActionDelete Instance
        {
            get { return m_instance; }
        }

        public char Letter
        {
            get { return 'E'; }
        }

        public string Alias
        {
            get { return "Eliminar"; }
        }
    }
}
