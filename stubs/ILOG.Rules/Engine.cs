// Stand-in for the ILOG Rules for .NET engine core (ILOG.Rules): the rule engine with its working
// memory and rule set parameters, the rule set base class and the rule extension attribute.
using System;
using System.Collections.Generic;
using ILOG.Rules.Model;

namespace ILOG.Rules
{
    /// <summary>
    /// Role of a class published to the rule vocabulary through <see cref="RuleExtensionAttribute"/>.
    /// </summary>
    public enum RuleExtensionCategory
    {
        /// <summary>
        /// A TypeConverter between the values of a domain and their texts.
        /// </summary>
        ValueConverter = 0,
        /// <summary>
        /// An editor of values shown by the rule editors.
        /// </summary>
        ValueEditor = 1
    }

    /// <summary>
    /// Publishes a class to the rule vocabulary under a name; <see cref="BusinessModel.Value.ValueEditorProvider"/>
    /// finds the extension by that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class RuleExtensionAttribute : Attribute
    {
        public RuleExtensionAttribute(RuleExtensionCategory category, string name)
        {
            Category = category;
            Name = name;
        }

        public RuleExtensionCategory Category { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Base class of a rule set: a rule set declares its parameters and its ruleflows in its
    /// constructor; a ruleflow is run by a <see cref="RuleEngine"/> on the parameter values.
    /// </summary>
    public abstract class RuleSet
    {
        private readonly Dictionary<string, string> _inParameters = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _outParameters = new Dictionary<string, string>();
        private readonly Dictionary<string, Action<RuleEngine>> _ruleflows = new Dictionary<string, Action<RuleEngine>>();

        /// <summary>
        /// Input parameters (In and InOut): parameter name and full name of its type.
        /// </summary>
        public IDictionary<string, string> InParameters
        {
            get { return _inParameters; }
        }

        /// <summary>
        /// Output parameters (Out and InOut): parameter name and full name of its type.
        /// </summary>
        public IDictionary<string, string> OutParameters
        {
            get { return _outParameters; }
        }

        protected void AddParameter(string name, Type type, RuleSetParameterModes mode)
        {
            if (mode != RuleSetParameterModes.Out)
            {
                _inParameters[name] = type.FullName;
            }
            if (mode != RuleSetParameterModes.In)
            {
                _outParameters[name] = type.FullName;
            }
        }

        /// <summary>
        /// Declares a ruleflow; its body reads and writes the parameters through the engine.
        /// </summary>
        protected void AddRuleflow(string name, Action<RuleEngine> body)
        {
            _ruleflows[name] = body;
        }

        internal void RunRuleflow(string name, RuleEngine engine)
        {
            Action<RuleEngine> body;
            if (!_ruleflows.TryGetValue(name, out body))
            {
                throw new ArgumentException(string.Format("Ruleflow '{0}' not found in rule set {1}", name, GetType().FullName), "name");
            }
            body(engine);
        }
    }

    /// <summary>
    /// Runs the ruleflows of a rule set on its parameter values, keeping the parameter values and
    /// the objects inserted by the rules in its working memory.
    /// </summary>
    public class RuleEngine
    {
        private RuleSet _ruleSet;
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private readonly List<object> _workingMemory = new List<object>();
        private readonly List<object> _ruleflowObjects = new List<object>();

        public RuleSet RuleSet
        {
            get { return _ruleSet; }
            set
            {
                _ruleSet = value;
                Reset();
            }
        }

        public void SetParameterValue(string name, object value)
        {
            object old;
            if (_parameters.TryGetValue(name, out old) && old != null)
            {
                _workingMemory.Remove(old);
            }
            _parameters[name] = value;
            if (value != null)
            {
                _workingMemory.Add(value);
            }
        }

        /// <summary>
        /// The value bound to the parameter, or null when it has none.
        /// </summary>
        public object GetParameterValue(string name)
        {
            object value;
            _parameters.TryGetValue(name, out value);
            return value;
        }

        internal IDictionary<string, object> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Inserts an object in the working memory during a ruleflow.
        /// </summary>
        public void Insert(object value)
        {
            _workingMemory.Add(value);
            _ruleflowObjects.Add(value);
        }

        public void Retract(object value)
        {
            _workingMemory.Remove(value);
            _ruleflowObjects.Remove(value);
        }

        public int WorkingMemoryCount
        {
            get { return _workingMemory.Count; }
        }

        /// <summary>
        /// Empties the working memory and the parameter values.
        /// </summary>
        public void Reset()
        {
            _workingMemory.Clear();
            _ruleflowObjects.Clear();
            _parameters.Clear();
        }

        /// <summary>
        /// Retracts the objects the last ruleflow inserted; parameter values stay.
        /// </summary>
        public void ResetRuleflow()
        {
            foreach (object value in _ruleflowObjects)
            {
                _workingMemory.Remove(value);
            }
            _ruleflowObjects.Clear();
        }

        public void Execute(string ruleflowName)
        {
            if (_ruleSet == null)
            {
                throw new InvalidOperationException("No rule set");
            }
            ResetRuleflow();
            _ruleSet.RunRuleflow(ruleflowName, this);
        }
    }
}

namespace ILOG.Rules.BusinessObjectModel
{
    /// <summary>
    /// Marks a class whose static members, marked <see cref="PropertyAttribute"/>, extend the
    /// vocabulary of another type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExtendTypeAttribute : Attribute
    {
        public ExtendTypeAttribute(Type extendedType)
        {
            ExtendedType = extendedType;
        }

        public Type ExtendedType { get; private set; }
    }

    /// <summary>
    /// Marks a static getter of an extender class as a property of the extended type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyAttribute : Attribute
    {
    }
}
