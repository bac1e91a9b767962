using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Define las propiedades y métodos de setup del motor de reglas.
    /// </summary>
    public class RuleEngineManager
    {
        private static readonly RuleEngine _engine;

        static RuleEngineManager()
        {
            // The key must be present and must be an application-relative path that Server.MapPath
            // can resolve, for example "~/Rules".
            var rulesDirectory = WebConfigurationManager.AppSettings["RulesDirectory"];
            // The static constructor runs on first use and needs HttpContext.Current. Touching
            // this class outside a request, for example from a background thread, throws
            // TypeInitializationException, and every later access fails the same way.
            _engine = new RuleEngine(HttpContext.Current.Server.MapPath(rulesDirectory),
                                     true);
        }

        /// <summary>
        /// The constructor is private, so no instances can be created, and the instance methods
        /// below cannot be called from outside this class; only the static Engine property is
        /// reachable.
        /// </summary>
        private RuleEngineManager()
        { }

        /// <summary>
        /// Obtiene el motor de reglas.
        /// </summary>
        public static RuleEngine Engine
        {
            // One engine is shared by all requests in the application domain. Its lazy load in
            // GetRules has no locking.
            get { return _engine; }
        }

        /// <summary>
        /// Permite ejecutar un conjunto de reglas.
        /// </summary>
        /// <param name="ruleSetName">Nombre del conjunto de reglas a ejecutar.</param>
        /// <param name="inputArguments">Objeto que contien los elementos de entrada a ser procesados por las reglas.</param>
        /// <param name="outputArguments">Objeto que almacenará los elementos de salida que de acuerdo a las reglas sean generados.</param>
        /// <param name="contextArguments">Objeto que contendrá elementos requeridos por las reglas durante su procesamiento.</param>
        /// <param name="majorVersion">Versión mayor del conjunto de reglas a ejecutar.</param>
        /// <param name="minorVersion">Versión menor del conjunto de reglas a ejecutar.</param>
        public void Execute(string ruleSetName,
                            RuleArguments inputArguments,
                            ref RuleArguments outputArguments,
                            RuleArguments contextArguments,
                            int majorVersion = 1,
                            int minorVersion = 0)
        {
            // The call delegates to the shared engine and has the same behaviour, including
            // silently ignoring unknown rule-set names.
            _engine.Execute(ruleSetName,
                            inputArguments,
                            ref outputArguments,
                            contextArguments,
                            majorVersion,
                            minorVersion);
        }

        /// <summary>
        /// Obtiene la información de las reglas cargadas.
        /// </summary>
        /// <returns>Listado de ensamblados y la información correspondiente a los métodos que contienen a las reglas.</returns>
        public RuleAssemblyInfo[] GetRules()
        {
            return _engine.GetRules();
        }

        /// <summary>
        /// Obtiene el detalle de las reglas de acuerdo al nombre asociado al ensamblado.
        /// </summary>
        /// <param name="containerName">Nombre del ensamblado, puede ser el FullName.</param>
        /// <returns> Listado donde cada elemento se compone del nombre de la regla, nombre descriptivo, version y descripción.</returns>
        public List<RuleSetInfo> GetRulesByContainer(string containerName)
        {
            return _engine.GetRulesByContainer(containerName);
        }
    }
}
