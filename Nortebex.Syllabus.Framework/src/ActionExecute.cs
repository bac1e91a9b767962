/*
 * Shared IAction whose Letter 'X' forms the single edit role AplicarReglasAutorizacion grants to
 * IAuthorized types that are neither editable roots nor editable root lists.
 */
namespace Nortebex.Syllabus.Framework
{
    public class ActionExecute : IAction
    {
        private static readonly ActionExecute m_instance = new ActionExecute();

        private ActionExecute()
        {
        }

        public static ActionExecute Instance
        {
            get { return m_instance; }
        }

        public char Letter
        {
            get { return 'X'; }
        }

        public string Alias
        {
            get { return "Ejecutar"; }
        }
    }
}
