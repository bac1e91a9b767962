// Stand-in for RazorEngine: Razor.Parse renders a template whose code expressions are member
// paths of the model (@Model.A.B or @(Model.A.B); @@ writes @). A path that the model does not
// have fails as a template compilation error, as it does in Razor.
using System;
using System.Text;
using System.Text.RegularExpressions;
using RazorEngine.Templating;

namespace RazorEngine
{
    public static class Razor
    {
        private static readonly Regex Expresion = new Regex(@"@@|@\((Model(?:\.\w+)*)\)|@(Model(?:\.\w+)*)");

        public static string Parse<T>(string template, T model)
        {
            return Expresion.Replace(template, m =>
            {
                if (m.Value == "@@")
                {
                    return "@";
                }
                string ruta = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                object valor = Evaluar(model, ruta);
                return valor == null ? "" : valor.ToString();
            });
        }

        private static object Evaluar(object model, string ruta)
        {
            object valor = model;
            string[] partes = ruta.Split('.');
            for (int i = 1; i < partes.Length; i++)
            {
                if (valor == null)
                {
                    throw new TemplateCompilationException(string.Format("No se puede evaluar '{0}': Model es nulo.", ruta));
                }
                var propiedad = valor.GetType().GetProperty(partes[i]);
                if (propiedad == null)
                {
                    throw new TemplateCompilationException(string.Format("'{0}' no contiene una definición de '{1}'.", valor.GetType().Name, partes[i]));
                }
                valor = propiedad.GetValue(valor, null);
            }
            return valor;
        }
    }
}

namespace RazorEngine.Templating
{
    /// <summary>
    /// A template that cannot be compiled against its model.
    /// </summary>
    public class TemplateCompilationException : Exception
    {
        public TemplateCompilationException(string message)
            : base(message)
        {
        }
    }
}
