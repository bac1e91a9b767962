// Stand-in for xVal: builds, from the ValidationAttributes of a type's public properties, the rule
// set that the client validator reads, and writes it as a script that registers the rules only
// when the xVal client library is present on the page.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Web.Script.Serialization;
using xVal.RuleProviders;
using xVal.Rules;

namespace xVal.Rules
{
    /// <summary>
    /// A validation attribute that describes its own client rule.
    /// </summary>
    public interface ICustomRule
    {
        CustomRule ToCustomRule();
    }

    /// <summary>
    /// A client rule: the name of the JavaScript validation function, its parameters and the message.
    /// </summary>
    public class CustomRule
    {
        public CustomRule(string javaScriptFunction, object parameters, string errorMessage)
        {
            JavaScriptFunction = javaScriptFunction;
            Parameters = parameters;
            ErrorMessage = errorMessage;
        }

        public string JavaScriptFunction { get; private set; }

        public object Parameters { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}

namespace xVal.RuleProviders
{
    /// <summary>
    /// The client rules of a type, by property name.
    /// </summary>
    public class RuleSet
    {
        private readonly Dictionary<string, List<CustomRule>> _reglas = new Dictionary<string, List<CustomRule>>();

        public IDictionary<string, List<CustomRule>> Reglas
        {
            get { return _reglas; }
        }

        public void Add(string propiedad, CustomRule regla)
        {
            List<CustomRule> lista;
            if (!_reglas.TryGetValue(propiedad, out lista))
            {
                lista = new List<CustomRule>();
                _reglas.Add(propiedad, lista);
            }
            lista.Add(regla);
        }
    }
}

namespace xVal
{
    /// <summary>
    /// Reads the client rules of a type from the validation attributes of its public properties.
    /// </summary>
    public static class ActiveRuleProviders
    {
        public static RuleSet GetRulesForType(Type type)
        {
            var reglas = new RuleSet();
            foreach (var propiedad in type.GetProperties())
            {
                foreach (ValidationAttribute atributo in propiedad.GetCustomAttributes(typeof(ValidationAttribute), true))
                {
                    var custom = atributo as ICustomRule;
                    reglas.Add(propiedad.Name, custom != null
                        ? custom.ToCustomRule()
                        : new CustomRule(atributo.GetType().Name.Replace("Attribute", ""), null, atributo.FormatErrorMessage(propiedad.Name)));
                }
            }
            return reglas;
        }
    }
}

namespace xVal.Html
{
    /// <summary>
    /// The script that hands a rule set to the client validator, the fields named prefix.Property.
    /// </summary>
    public class ValidationInfo
    {
        private readonly RuleSet _reglas;
        private readonly string _prefijo;

        public ValidationInfo(RuleSet rules, string prefix)
        {
            _reglas = rules;
            _prefijo = prefix;
        }

        public override string ToString()
        {
            var campos = new Dictionary<string, object>();
            foreach (var par in _reglas.Reglas)
            {
                var lista = new List<object>();
                foreach (var regla in par.Value)
                {
                    lista.Add(new { RuleName = regla.JavaScriptFunction, RuleParameters = regla.Parameters, Message = regla.ErrorMessage });
                }
                campos.Add(string.IsNullOrEmpty(_prefijo) ? par.Key : _prefijo + "." + par.Key, lista);
            }
            var script = new StringBuilder();
            script.Append("<script type=\"text/javascript\">if (typeof xVal !== 'undefined') { xVal.AttachValidator(");
            script.Append(new JavaScriptSerializer().Serialize(_prefijo));
            script.Append(", { Fields: ");
            script.Append(new JavaScriptSerializer().Serialize(campos));
            script.Append(" }); }</script>");
            return script.ToString();
        }
    }
}
