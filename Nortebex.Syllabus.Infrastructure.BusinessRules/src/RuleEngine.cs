using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Define las propiedades y métodos del motor de reglas.
    /// </summary>
    public class RuleEngine
    {
        /// <summary>
        /// The path is kept for reference; loading works from the file list captured at
        /// construction.
        /// </summary>
        private string _path;
        private string[] _assemblies;
        private bool _initializedRules;
        private Dictionary<RuleAssemblyInfo, IEnumerable<IRuleSet>> _ruleSets;

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleEngine, especificando la ruta y
        /// comprobando si las reglas serán cargadas a partir de los archivos dll.
        /// </summary>
        /// <param name="path">Path del directorio en donde se encuentran los archivos .dll.</param>
        /// <param name="loadRulesInfo">Un valor que indica si se desea cargar la definición de las reglas.</param>
        public RuleEngine(string path,
                          bool loadRulesInfo = true)
        {
            if (!Directory.Exists(path))
                throw new RuleDirectoryNotFoundException();

            _path = path;
            // The .dll list is fixed here, so libraries added to the folder later are never seen
            // by this instance.
            _assemblies = Directory.GetFiles(path, "*.dll");
            _ruleSets = new Dictionary<RuleAssemblyInfo, IEnumerable<IRuleSet>>();

            if (loadRulesInfo)
            {
                // The flag is set before loading, so if loading throws, GetRules will not try
                // again and returns whatever was partly loaded.
                _initializedRules = true;
                LoadRuleSetInfo(_assemblies);
            }
        }

        private void LoadRuleSetInfo(string[] assemblies)
        {
            foreach (var assemblyPath in assemblies)
            {
                // LoadFrom locks each file and keeps the assembly in the application domain for
                // its lifetime. An assembly that cannot be loaded stops the whole load with an
                // exception.
                var assembly = Assembly.LoadFrom(assemblyPath);
                var ruleSets = GetRuleSetFromAssembly(assembly);
                // The query is deferred, so calling Count() creates an instance of every rule set
                // once. The stored sequence then creates fresh instances each time it is
                // enumerated.
                if (ruleSets.Count() > 0)
                {
                    AssemblyTitleAttribute atitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly,
                                                                                                         typeof(AssemblyTitleAttribute));
                    AssemblyDescriptionAttribute adescription = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly,
                                                                                                                           typeof(AssemblyDescriptionAttribute));
                    // Without a title attribute the full assembly name is used as the title.
                    var title = (atitle != null) ? atitle.Title : assembly.FullName;
                    var description = (adescription != null) ? adescription.Description : "...";

                    var info = new RuleAssemblyInfo(title,
                                                    description,
                                                    assembly);

                    // A new info object is used as the key each time. With reference equality,
                    // loading twice would add the same assembly under a second key.
                    _ruleSets.Add(info, ruleSets);
                }
            }
        }


        private static IEnumerable<IRuleSet> GetRuleSetFromAssembly(Assembly assembly)
        {
            // Each exported IRuleSet type that is not abstract needs a public parameterless
            // constructor; an abstract base such as RuleSet is skipped.
            var ruleSets = assembly.GetExportedTypes().Where(x => !x.IsAbstract && x.GetInterfaces().Contains(typeof(IRuleSet)))
                                                      .Select(x => (IRuleSet)Activator.CreateInstance(x));

            return ruleSets;
        }

        /// <summary>
        /// Obtiene la información de las reglas cargadas. Si no han sido cargados estos datos, el motor de reglas intenta cargarlos.
        /// </summary>
        /// <returns>Listado de ensamblados y la información correspondiente a los métodos que contienen a las reglas.</returns>
        public RuleAssemblyInfo[] GetRules()
        {
            // Loading is lazy when the constructor was told to skip it; after that it runs at most
            // once.
            if (!_initializedRules)
            {
                _initializedRules = true;
                LoadRuleSetInfo(_assemblies);
            }

            return _ruleSets.Keys.ToArray();
        }

        /// <summary>
        /// Obtiene el detalle de las reglas de acuerdo al nombre asociado al ensamblado.
        /// </summary>
        /// <param name="containerName">Nombre del ensamblado, puede ser el FullName.</param>
        /// <returns> Listado donde cada elemento se compone del nombre de la regla, nombre descriptivo, version y descripción.</returns>
        public List<RuleSetInfo> GetRulesByContainer(string containerName)
        {
            List<RuleSetInfo> ruleSetsResult = null;

            try
            {
                // The match is on the assembly full name only. With no match the default pair has
                // a null Value, which throws and is caught below, so the method returns null.
                var ruleSets = _ruleSets.SingleOrDefault(x => x.Key.Fullname == containerName);

                // An empty result is null, not an empty list. Any rule set whose instance cannot
                // be created also leads to null through the catch.
                if (ruleSets.Value.Count() > 0)
                    ruleSetsResult = new List<RuleSetInfo>();

                foreach (var ruleSet in ruleSets.Value)
                {
                    var friendlyNameAttribute = GetAttributeValue<RuleSetFriendlyNameAttribute>(ruleSet);
                    var versionAttribute = GetAttributeValue<RuleSetVersionAttribute>(ruleSet);
                    var descriptionAttribute = GetAttributeValue<RuleSetDescriptionAttribute>(ruleSet);

                    // This is the simple type name, the same key Execute searches by.
                    var name = ruleSet.GetType().Name;
                    var friendlyName = (friendlyNameAttribute != null) ? friendlyNameAttribute.FriendlyName : "...";
                    // With no version attribute, "1.0" is reported.
                    var version = (versionAttribute != null) ? string.Format("{0}.{1}", versionAttribute.MajorVersion, versionAttribute.MinorVersion) : "1.0";
                    var description = (descriptionAttribute != null) ? descriptionAttribute.Description : "...";

                    var info = new RuleSetInfo(name,
                                               friendlyName,
                                               version,
                                               description);

                    ruleSetsResult.Add(info);
                }
            }
            catch
            {
                // Every failure is hidden and reported as null.
                return null;
            }

            return ruleSetsResult;
        }

        private T GetAttributeValue<T>(IRuleSet ruleSet)
        {
            var type = ruleSet.GetType();
            // The custom attribute classes are marked Inherited = false, so the inherit flag has
            // no effect for them.
            var attributes = type.GetCustomAttributes(typeof(T), true);

            if (attributes.Count() > 0)
            {
                // The attributes allow only one use, so the first element is the only one.
                return (T)attributes[0];
            }

            return default(T);
        }

        /// <summary>
        /// Whether the rule set has the given version; one without a version attribute is 1.0, as
        /// GetRulesByContainer reports it.
        /// </summary>
        private bool EsVersion(IRuleSet ruleSet, int majorVersion, int minorVersion)
        {
            var versionAttribute = GetAttributeValue<RuleSetVersionAttribute>(ruleSet);
            return (versionAttribute != null)
                       ? versionAttribute.MajorVersion == majorVersion && versionAttribute.MinorVersion == minorVersion
                       : majorVersion == 1 && minorVersion == 0;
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
            IRuleSet ruleSetResult = null;

            // Because the Value sequences are deferred, every execution works on a freshly created
            // rule-set instance, and no state is shared between calls.
            foreach (var ruleSetAssembly in _ruleSets)
            {
                var ruleSet = ruleSetAssembly.Value;
                // A rule set matches by simple name and version; SingleOrDefault throws if two
                // types of one assembly share both. The first matching assembly in dictionary order
                // wins.
                var rs = ruleSet.SingleOrDefault(x => x.GetType().Name == ruleSetName && EsVersion(x, majorVersion, minorVersion));

                if (rs != null)
                {
                    ruleSetResult = rs;
                    break;
                }
            }

            // An unknown name or version does nothing: no exception is thrown and outputArguments
            // is left unchanged.
            if (ruleSetResult != null)
            {
                ruleSetResult.InputArguments = inputArguments;
                // The caller's collection object is passed in, and the rule set may add to it or
                // replace it. The ref parameter returns whichever object it ends up holding.
                ruleSetResult.OutputArguments = outputArguments;
                ruleSetResult.ContextArguments = contextArguments;
                ruleSetResult.EvaluateRules();
                outputArguments = ruleSetResult.OutputArguments;
            }
        }
    }
}
