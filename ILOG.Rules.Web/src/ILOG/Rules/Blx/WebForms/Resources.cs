/*
 * Resource key constants with a lazily created ResourceManager that reads resources named after
 * this namespace plus ".Resources" from this assembly.
 */
using System.Resources;

namespace ILOG.Rules.Blx.WebForms
{
    internal sealed class Resources
    {
        internal const string Cancel = "Cancel";

        internal const string AddDefinition = "AddDefinition";
        internal const string AddCondition = "AddCondition";
        internal const string AddAction = "AddAction";

        internal const string RemoveDefinition = "RemoveDefinition";
        internal const string RemoveCondition = "RemoveCondition";
        internal const string RemoveAction = "RemoveAction";

        internal const string Category = "Category";
        internal const string Edit = "Edit";
        internal const string Back = "Back";
        internal const string Choices = "Choices";
        internal const string AllCategories = "AllCategories";

        private static ResourceManager _manager;

        private Resources() { }

        public static ResourceManager Manager
        {
            get
            {
                // Double-checked creation that locks on the Type object. The second null check
                // stops two threads that both passed the first check from creating two managers.
                if (_manager == null)
                {
                    System.Type type = typeof(Resources);
                    lock (type)
                    {
                        if (_manager == null)
                        {
                            _manager = new ResourceManager(
                                type.Namespace + ".Resources",
                                type.Assembly);
                        }
                    }
                }
                return _manager;
            }
        }

        /// <summary>
        /// If loading throws, details go to the console and the key itself is returned. A key that
        /// is simply absent makes ResourceManager.GetString return null, without throwing.
        /// </summary>
        public static string GetString(string key)
        {

            try
            {
                return Manager.GetString(key);
            }
            catch (System.Exception e)
            {
                // logs the problem
                System.Console.WriteLine("Exception occured loading resources");
                System.Console.WriteLine("Exception {0}, message :{1}", e.GetType(), e.Message);
                System.Console.WriteLine(e.StackTrace);

                // return the key instead of the value
                return key;
            }
        }

    }
}
