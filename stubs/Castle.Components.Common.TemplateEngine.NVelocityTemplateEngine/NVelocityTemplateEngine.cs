// Stand-in for Castle.Components.Common.TemplateEngine with its NVelocity engine: Process writes
// the template with each reference $name.A.B or ${name.A.B} replaced by the value found in the
// context dictionary; as in Velocity, a reference that cannot be resolved stays as written.
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace Castle.Components.Common.TemplateEngine
{
    public interface ITemplateEngine
    {
        bool Process(IDictionary context, string templateName, TextWriter output, string templateContents);
    }
}

namespace Castle.Components.Common.TemplateEngine.NVelocityTemplateEngine
{
    public class NVelocityTemplateEngine : ITemplateEngine, ISupportInitialize
    {
        private static readonly Regex Referencia = new Regex(@"\$\{(\w+(?:\.\w+)*)\}|\$(\w+(?:\.\w+)*)");

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public bool Process(IDictionary context, string templateName, TextWriter output, string templateContents)
        {
            output.Write(Referencia.Replace(templateContents, m =>
            {
                string ruta = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                string[] partes = ruta.Split('.');
                if (!context.Contains(partes[0]))
                {
                    return m.Value;
                }
                object valor = context[partes[0]];
                for (int i = 1; i < partes.Length && valor != null; i++)
                {
                    var propiedad = valor.GetType().GetProperty(partes[i]);
                    if (propiedad == null)
                    {
                        return m.Value;
                    }
                    valor = propiedad.GetValue(valor, null);
                }
                return valor == null ? m.Value : valor.ToString();
            }));
            return true;
        }
    }
}
