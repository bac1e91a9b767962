// Stand-in for CSLA .NET 3.8, Csla.Validation: rules per type and property (rule methods and the
// DataAnnotations attributes of the public properties), dependent properties and broken rules.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Csla.Core;

namespace Csla.Validation
{
    /// <summary>
    /// Rule method: returns false when the rule is broken, with the reason in e.Description.
    /// </summary>
    public delegate bool RuleHandler<T, R>(T target, R e) where R : RuleArgs;

    /// <summary>
    /// Arguments passed to a rule method.
    /// </summary>
    public class RuleArgs
    {
        internal RuleArgs()
        {
        }

        public string Description { get; set; }
    }

    /// <summary>
    /// Descriptions of the rules an object breaks; ToString gives one per line.
    /// </summary>
    [Serializable]
    public class BrokenRulesCollection : ReadOnlyCollection<string>
    {
        internal BrokenRulesCollection(IList<string> descriptions)
            : base(descriptions)
        {
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, this);
        }
    }

    /// <summary>
    /// Raised when an object that breaks rules is saved.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }

        protected ValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    internal class BrokenRule
    {
        public string Property;
        public string RuleName;
        public string Description;
    }

    /// <summary>
    /// The rules of one business type, filled once by AddBusinessRules.
    /// </summary>
    internal class RuleSet
    {
        private static readonly Dictionary<Type, RuleSet> _sets = new Dictionary<Type, RuleSet>();

        internal readonly Dictionary<string, List<KeyValuePair<string, Func<object, RuleArgs, bool>>>> Rules =
            new Dictionary<string, List<KeyValuePair<string, Func<object, RuleArgs, bool>>>>();

        internal readonly Dictionary<string, List<string>> Dependents = new Dictionary<string, List<string>>();

        internal static RuleSet For(Core.BusinessBase target)
        {
            lock (_sets)
            {
                RuleSet set;
                if (!_sets.TryGetValue(target.GetType(), out set))
                {
                    set = new RuleSet();
                    _sets[target.GetType()] = set;
                    target.InitializeRules();
                }
                return set;
            }
        }

        internal void Add(string property, string ruleName, Func<object, RuleArgs, bool> rule)
        {
            List<KeyValuePair<string, Func<object, RuleArgs, bool>>> list;
            if (!Rules.TryGetValue(property, out list))
            {
                list = new List<KeyValuePair<string, Func<object, RuleArgs, bool>>>();
                Rules[property] = list;
            }
            list.Add(new KeyValuePair<string, Func<object, RuleArgs, bool>>(ruleName, rule));
        }

        internal void AddDependent(string property, string dependent)
        {
            List<string> list;
            if (!Dependents.TryGetValue(property, out list))
            {
                list = new List<string>();
                Dependents[property] = list;
            }
            if (!list.Contains(dependent))
            {
                list.Add(dependent);
            }
        }
    }

    /// <summary>
    /// The validation rules of one object and the rules it currently breaks.
    /// </summary>
    [Serializable]
    public class ValidationRules
    {
        private readonly Core.BusinessBase _target;
        private List<BrokenRule> _brokenRules = new List<BrokenRule>();

        internal ValidationRules(Core.BusinessBase target)
        {
            _target = target;
        }

        /// <summary>
        /// While true, CheckRules does nothing.
        /// </summary>
        public bool SuppressRuleChecking { get; set; }

        private RuleSet Rules
        {
            get { return RuleSet.For(_target); }
        }

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo)
        {
            Rules.Add(propertyInfo.Name, handler.Method.Name, (target, e) => handler((T)target, e));
        }

        public void AddDependentProperty(IPropertyInfo propertyInfo, IPropertyInfo dependentPropertyInfo)
        {
            AddDependentProperty(propertyInfo, dependentPropertyInfo, false);
        }

        /// <summary>
        /// Checking the rules of the property also checks those of the dependent property (and the
        /// reverse when bidirectional).
        /// </summary>
        public void AddDependentProperty(IPropertyInfo propertyInfo, IPropertyInfo dependentPropertyInfo, bool isBidirectional)
        {
            Rules.AddDependent(propertyInfo.Name, dependentPropertyInfo.Name);
            if (isBidirectional)
            {
                Rules.AddDependent(dependentPropertyInfo.Name, propertyInfo.Name);
            }
        }

        /// <summary>
        /// One rule per ValidationAttribute of the public properties: the value read through the
        /// property getter (which loads lazy children) must pass IsValid; the message is
        /// FormatErrorMessage of the friendly name of the registered property (else its name).
        /// </summary>
        internal void AddDataAnnotations()
        {
            Type type = _target.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null)
                {
                    continue;
                }
                IPropertyInfo registered = PropertyInfoManager.Find(type, property.Name);
                string friendlyName = registered != null ? registered.FriendlyName : property.Name;
                PropertyInfo getter = property;
                foreach (ValidationAttribute attribute in property.GetCustomAttributes(typeof(ValidationAttribute), true))
                {
                    ValidationAttribute rule = attribute;
                    Rules.Add(property.Name, rule.GetType().Name, (target, e) =>
                    {
                        if (rule.IsValid(getter.GetValue(target, null)))
                        {
                            return true;
                        }
                        e.Description = rule.FormatErrorMessage(friendlyName);
                        return false;
                    });
                }
            }
        }

        private void Run(string property)
        {
            _brokenRules.RemoveAll(b => b.Property == property);
            List<KeyValuePair<string, Func<object, RuleArgs, bool>>> rules;
            if (!Rules.Rules.TryGetValue(property, out rules))
            {
                return;
            }
            foreach (KeyValuePair<string, Func<object, RuleArgs, bool>> rule in rules.ToList())
            {
                RuleArgs args = new RuleArgs();
                if (!rule.Value(_target, args))
                {
                    _brokenRules.Add(new BrokenRule
                    {
                        Property = property,
                        RuleName = rule.Key,
                        Description = args.Description ?? string.Format("{0}: no cumple la regla {1}", property, rule.Key)
                    });
                }
            }
        }

        /// <summary>
        /// Checks the rules of the property and of its dependent properties.
        /// </summary>
        public void CheckRules(IPropertyInfo propertyInfo)
        {
            if (SuppressRuleChecking)
            {
                return;
            }
            Run(propertyInfo.Name);
            List<string> dependents;
            if (Rules.Dependents.TryGetValue(propertyInfo.Name, out dependents))
            {
                foreach (string dependent in dependents.ToList())
                {
                    Run(dependent);
                }
            }
        }

        /// <summary>
        /// Checks every rule of the object.
        /// </summary>
        public void CheckRules()
        {
            if (SuppressRuleChecking)
            {
                return;
            }
            _brokenRules.Clear();
            foreach (string property in Rules.Rules.Keys.ToList())
            {
                Run(property);
            }
        }

        internal bool IsValid
        {
            get { return _brokenRules.Count == 0; }
        }

        internal BrokenRulesCollection GetBrokenRules()
        {
            return new BrokenRulesCollection(_brokenRules.Select(b => b.Description).ToList());
        }

        internal object CopyBrokenRules()
        {
            return new List<BrokenRule>(_brokenRules);
        }

        internal void RestoreBrokenRules(object state)
        {
            _brokenRules = (List<BrokenRule>)state;
        }
    }
}
