using System;
using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.Infrastructure.BusinessRules;
using ILOG.Rules;
using System.IO;
using System.Reflection;
using ILOG.Rules.ExecutionServer.Session;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Configuration;


namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    /// <summary>
    /// Implementacion del motor de reglas de IBM ILOG
    /// </summary>
    public class ILOGRuleEngineService : IRuleEngineService
    {

        /// <summary>
        /// One RuleEngine serves the whole instance. Each Execute replaces its RuleSet, so state
        /// carries over between calls.
        /// </summary>
        private readonly ILOG.Rules.RuleEngine _ruleEngine;
        private readonly RepositorioIlog repositorio; 
        public ILOGRuleEngineService()
        {
            _ruleEngine= new ILOG.Rules.RuleEngine();
            repositorio = new RepositorioIlog();
        }

        #region Implementation of IRuleEngineService

        /// <summary>
        /// Ejecuta las reglas de ILog comprobando segun la fecha el flujo a ejecutarse
        /// con sus respectivos parametros
        /// </summary>
        /// <param name="nombreFlujo">
        /// Nombre del flujo a ejecutar
        /// </param>
        /// <param name="fechaProceso">
        /// Fecha exacta para poder filtrar el conjunto de reglas 
        /// que estan publicadas con vigencia para dicha fecha
        /// </param>
        /// <param name="parametros">
        /// Array de parametros que recibe el flujo
        /// </param>
        /// <returns>
        /// Resultado de la ejecuciòn del conjunto de reglas
        /// </returns>
        public System.Collections.Generic.IDictionary<string, object> Execute(string nombreFlujo, System.DateTime fechaProceso, params object[] parametros)
        {
            var list = PublicacionList.Get(nombreFlujo);

            // Same window rule as elsewhere: start inclusive, end exclusive. Overlapping windows
            // make SingleOrDefault throw.
            var singlePublicacion = list.SingleOrDefault(x => fechaProceso >= x.FechaInicio && fechaProceso < x.FechaVigencia);

            if (singlePublicacion != null)
            {
                // Runs the same publication query again on the server side. It throws if zero or
                // several publications cover the date.
                var version = repositorio.ObtenerVersion(nombreFlujo, fechaProceso);

                // The assembly path is resolved from the application base directory.
                if (!CheckRulesDirectory(singlePublicacion.RutaEnsamblado))
                    throw new RuleDirectoryNotFoundException();

                // LoadFrom returns an assembly already loaded from the same path, so a replaced
                // file is not picked up within this AppDomain.
                Assembly asm = Assembly.LoadFrom(GetPath(singlePublicacion.RutaEnsamblado));
                // NombreConjuntoReglas must be the full type name of an ILOG RuleSet class in that
                // assembly. CreateInstance returns null when no such type exists.
                _ruleEngine.RuleSet = (ILOG.Rules.RuleSet)asm.CreateInstance(singlePublicacion.NombreConjuntoReglas);

                // For rule set Notas and version 3.12, the path is "/Syllabus/Notas/3.12".
                ExecutionRequest request = new ExecutionRequest(@"/Syllabus/"+singlePublicacion.NombreConjuntoReglas+@"/"+version);

                // The full flow name is "<rule set name>.<flow name>".
                request.RuleflowFullName = string.Format("{0}.{1}", singlePublicacion.NombreConjuntoReglas, nombreFlujo);

                // Each input parameter receives every argument whose type VerificarParametros
                // matches. When several match, the last one wins.
                foreach (var p in _ruleEngine.RuleSet.InParameters)
                {

                    foreach (var arr in parametros)
                    {
                        if (VerificarParametros(arr, p.Value))
                        {
                            request.SetParameterValue(p.Key, arr);
                        }
                    }

                }


                RemoteRuleSessionProvider prov = RemoteRuleSessionProvider.Provider;

                Binding binding = new BasicHttpBinding();

                IRuleSessionContract session = prov.CreateSession(binding, ConfigurationManager.AppSettings["Syllabus.Ilog.RuleExecutionServer"]);

                // Execution happens on the remote server. The locally loaded RuleSet is used here
                // only to list InParameters.
                ExecutionResponse response = session.Execute(request);


                return response.GetParameterValues();
            }

            // Null means no publication covers the date.
            return null;
        }

        /// <summary>
        /// Only the first interface returned by GetInterfaces is compared. An argument whose type
        /// implements no interface never matches.
        /// </summary>
        private bool VerificarParametros(object valorParametro, string value)
        {
            Type t = valorParametro.GetType();
            Type[] interfaces = t.GetInterfaces();
            if (interfaces.Count() > 0)
            {
                var str = interfaces[0].FullName;
                var start=str.LastIndexOf(".");
                var endd = value.LastIndexOf(".");

                return (str.Substring(start + 2) == value.Substring(endd + 1));
            }
            return false;
        }

        /// <summary>
        /// Remove todos los elementos en Working Memory de la sesión actual. (Reglas,objetos .NET)
        /// </summary>
        public void ResetEngine()
        {
            _ruleEngine.Reset();
        }

        /// <summary>
        /// Vacia solo los elementos que estan en Working Memory asociadas al ruleflow actual.
        /// </summary>
        public void ResetRule()
        {
            _ruleEngine.ResetRuleflow();
        }

        /// <summary>
        /// Removes the object bound to the named parameter from working memory. Nothing happens
        /// when the parameter has no value.
        /// </summary>
        public void RetractParameter(string nombre)
        {
            object arg = _ruleEngine.GetParameterValue(nombre);
            if (arg != null)
                _ruleEngine.Retract(arg);
        }

        /// <summary>
        /// Verifica si el directorio de el ensamblado de ILog estan disponibles
        /// para el proceso de ejecución.
        /// </summary>
        /// <param name="assemblyPath">
        /// Ruta del ensamblado de reglas
        /// </param>
        /// <returns>
        /// true ò false si el directorio existe o no.
        /// </returns>
        private static bool CheckRulesDirectory(string assemblyPath)
        {
            // Path.Combine returns assemblyPath unchanged when it is absolute, and otherwise roots
            // it at the base directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyPath);
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // Reading one byte shows the file is readable, not just present. A read
                        // error reports false.
                        fs.ReadByte();
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Must resolve exactly like CheckRulesDirectory, so the file that was checked is the one
        /// that gets loaded.
        /// </summary>
        private static string GetPath(string assemblyPath)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyPath);
        }



        #endregion

    }
}
