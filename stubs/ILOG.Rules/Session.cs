// Stand-in for the ILOG Rule Execution Server client (ILOG.Rules.ExecutionServer.Session): the
// Rule Execution Server is not available, so a session runs the deployed rule set in this
// process with a local RuleEngine.
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace ILOG.Rules.ExecutionServer.Session
{
    /// <summary>
    /// A request to run a ruleflow of the rule set at RulesetPath ("/app/ruleset/version").
    /// </summary>
    public class ExecutionRequest
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public ExecutionRequest(string rulesetPath)
        {
            RulesetPath = rulesetPath;
        }

        public string RulesetPath { get; private set; }

        /// <summary>
        /// "ruleset.ruleflow".
        /// </summary>
        public string RuleflowFullName { get; set; }

        public void SetParameterValue(string name, object value)
        {
            _parameters[name] = value;
        }

        internal IDictionary<string, object> Parameters
        {
            get { return _parameters; }
        }
    }

    public class ExecutionResponse
    {
        private readonly Dictionary<string, object> _values;

        internal ExecutionResponse(IDictionary<string, object> values)
        {
            _values = new Dictionary<string, object>(values);
        }

        /// <summary>
        /// The values of the rule set parameters after the execution.
        /// </summary>
        public IDictionary<string, object> GetParameterValues()
        {
            return _values;
        }
    }

    public interface IRuleSessionContract
    {
        ExecutionResponse Execute(ExecutionRequest request);
    }

    public class RemoteRuleSessionProvider
    {
        private static readonly RemoteRuleSessionProvider _provider = new RemoteRuleSessionProvider();

        public static RemoteRuleSessionProvider Provider
        {
            get { return _provider; }
        }

        public IRuleSessionContract CreateSession(Binding binding, string url)
        {
            return new LocalRuleSession(url);
        }
    }

    /// <summary>
    /// Finds the rule set class named by the request path among the loaded assemblies and runs
    /// the requested ruleflow on the request's parameters.
    /// </summary>
    internal class LocalRuleSession : IRuleSessionContract
    {
        private readonly string _url;

        internal LocalRuleSession(string url)
        {
            _url = url;
        }

        public ExecutionResponse Execute(ExecutionRequest request)
        {
            string[] parts = request.RulesetPath.Trim('/').Split('/');
            if (parts.Length < 2)
            {
                throw new ArgumentException("Invalid ruleset path: " + request.RulesetPath);
            }
            string ruleSetName = parts[1];
            Type ruleSetType = null;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type candidate = assembly.GetType(ruleSetName, false);
                if (candidate != null && typeof(RuleSet).IsAssignableFrom(candidate) && !candidate.IsAbstract)
                {
                    ruleSetType = candidate;
                    break;
                }
            }
            if (ruleSetType == null)
            {
                throw new InvalidOperationException(string.Format("Ruleset {0} is not deployed on {1}", request.RulesetPath, _url));
            }
            RuleEngine engine = new RuleEngine();
            engine.RuleSet = (RuleSet)Activator.CreateInstance(ruleSetType);
            foreach (KeyValuePair<string, object> parameter in request.Parameters)
            {
                engine.SetParameterValue(parameter.Key, parameter.Value);
            }
            string ruleflow = request.RuleflowFullName ?? string.Empty;
            if (ruleflow.StartsWith(ruleSetName + ".", StringComparison.Ordinal))
            {
                ruleflow = ruleflow.Substring(ruleSetName.Length + 1);
            }
            engine.Execute(ruleflow);
            return new ExecutionResponse(engine.Parameters);
        }
    }
}
