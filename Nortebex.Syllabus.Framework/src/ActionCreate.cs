/*
 * Shared IAction whose Letter 'C' is appended to a type name to form the role that
 * AplicarReglasAutorizacion allows for creating that type.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ActionCreate : IAction
    {
        private static readonly ActionCreate m_instance = new ActionCreate();

        private ActionCreate()
        {
        }

        public static ActionCreate Instance
        {
            get { return m_instance; }
        }

        public char Letter
        {
            get { return 'C'; }
        }

        public string Alias
        {
            get { return "Crear"; }
        }
    }
}
