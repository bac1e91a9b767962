// Stand-in for Spring.NET's Spring.Expressions: Expression.Parse and IExpression.GetValue over
// Flee. Spring's syntax (#variable, ==, !=, &&, ||, !, 'text') is translated into Flee's, the
// variables are declared from the dictionary given at evaluation, and the result is Flee's.
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Flee.PublicTypes;

namespace Spring.Expressions
{
    /// <summary>
    /// A parsed expression that is evaluated against a root object and a set of variables.
    /// </summary>
    public interface IExpression
    {
        object GetValue(object context, IDictionary variables);
    }

    /// <summary>
    /// An expression in Spring's syntax, evaluated by Flee.
    /// </summary>
    public class Expression : IExpression
    {
        private static readonly Regex Variable = new Regex(@"#([A-Za-z_]\w*)");

        private readonly string _texto;

        private Expression(string texto)
        {
            _texto = texto;
        }

        /// <summary>
        /// Parses the expression; a syntax error is raised here, before any evaluation.
        /// </summary>
        public static IExpression Parse(string expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }
            var parsed = new Expression(Traducir(expression));
            var context = new ExpressionContext();
            foreach (Match m in Variable.Matches(expression))
            {
                context.Variables[m.Groups[1].Value] = 0d;
            }
            try
            {
                context.CompileDynamic(parsed._texto);
            }
            catch (ExpressionCompileException ex)
            {
                if (ex.Reason == CompileExceptionReason.SyntaxError)
                {
                    throw;
                }
            }
            return parsed;
        }

        public object GetValue(object context, IDictionary variables)
        {
            var flee = context == null ? new ExpressionContext() : new ExpressionContext(context);
            if (variables != null)
            {
                foreach (DictionaryEntry entry in variables)
                {
                    flee.Variables[(string)entry.Key] = entry.Value;
                }
            }
            return flee.CompileDynamic(_texto).Evaluate();
        }

        /// <summary>
        /// Rewrites Spring's operators into Flee's, leaving the text of string literals alone.
        /// </summary>
        private static string Traducir(string expression)
        {
            var salida = new StringBuilder();
            int i = 0;
            while (i < expression.Length)
            {
                char c = expression[i];
                string dos = i + 1 < expression.Length ? expression.Substring(i, 2) : null;
                if (c == '\'')
                {
                    int fin = expression.IndexOf('\'', i + 1);
                    if (fin < 0)
                    {
                        fin = expression.Length - 1;
                    }
                    salida.Append('"').Append(expression, i + 1, Math.Max(0, fin - i - 1)).Append('"');
                    i = fin + 1;
                    continue;
                }
                string operador = Operador(dos, c);
                if (operador != null)
                {
                    salida.Append(operador);
                    i += operador == " NOT " || operador == "" ? 1 : 2;
                    continue;
                }
                salida.Append(c);
                i++;
            }
            return salida.ToString();
        }

        /// <summary>
        /// Flee's form of the operator that starts at this position, or null when there is none.
        /// </summary>
        private static string Operador(string dos, char c)
        {
            switch (dos)
            {
                case "==":
                    return " = ";
                case "!=":
                    return " <> ";
                case "&&":
                    return " AND ";
                case "||":
                    return " OR ";
            }
            if (c == '!')
            {
                return " NOT ";
            }
            return c == '#' ? "" : null;
        }
    }
}
