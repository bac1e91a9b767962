namespace Nortebex.Syllabus.Framework
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using System.IO;
    using Castle.Components.Common.TemplateEngine.NVelocityTemplateEngine;
    using Microsoft.CSharp.RuntimeBinder;
    using RazorEngine;
    using RazorEngine.Templating;

    /// <summary>
    /// Engine plantilla: Velocity
    /// </summary>
    public class CastleTemplateEngine : ITemplateEngine
    {
        /// <summary>
        /// Fully qualified because this class implements a Framework ITemplateEngine with the same
        /// simple name.
        /// </summary>
        Castle.Components.Common.TemplateEngine.ITemplateEngine engine;

        public CastleTemplateEngine()
        {
            // The engine is created and started through ISupportInitialize.BeginInit once per
            // instance, before any Process call.
            this.engine = new NVelocityTemplateEngine();
            (this.engine as ISupportInitialize).BeginInit();
        }

        /// <summary>
        /// Procesa la platilla enviada y la reemplaza propiedades segun el nombre
        /// de la propiedad del modelo.
        /// </summary>
        /// <param name="template">plantilla de texto a procesar</param>
        /// <param name="model">modelo con las propields que se van a remplazar</param>
        /// <returns>texto de la plantilla proesada.</returns>
        public string Process(string template, object model)
        {
            // A null model throws NullReferenceException, not ArgumentNullException, and is
            // checked before the template.
            if (model == null)
            {
                throw new NullReferenceException();   
            }
            if (string.IsNullOrEmpty(template))
            {
                // A null or empty template throws, and the exception names no parameter.
                throw new ArgumentException();
            }

            string procesado;

            using (var writer = new StringWriter())
            {
                // Templates reach the model only through the key "Model", e.g. $Model.Name.
                var dictionary = new Hashtable { { "Model", model } };

                // An empty template name is passed; the template text is given directly.
                this.engine.Process(dictionary, "", writer, template);
                procesado = writer.ToString();
            }

            return procesado;
        }
    }

    /// <summary>
    /// Engine de plantillas: Razor. -> https://github.com/Antaris/RazorEngine
    /// </summary>
    public class RazorTemplateEngine:ITemplateEngine
    {
        /// <summary>
        /// Procesa la platilla enviada y la reemplaza propiedades segun el nombre
        /// de la propiedad del modelo.
        /// </summary>
        /// <param name="template">plantilla de texto a procesar</param>
        /// <param name="model">modelo con las propields que se van a remplazar</param>
        /// <returns>texto de la plantilla proesada.</returns>
        public string Process(string template, object model)
        {
            // Unlike the Velocity engine, the template is checked before the model.
            if (string.IsNullOrEmpty(template))
            {
                throw new ArgumentNullException("template");
            }
            if (model == null)
            {
                throw new NullReferenceException();
            }
            try
            {
                // Makes one dynamic member assignment, so the C# runtime binder is in use before
                // Razor.Parse runs.
                this.InitializarRazorParser();
                return Razor.Parse(template, model);
            }
            catch (RuntimeBinderException ex)
            {
                // Binder and compilation errors both become SyIncorrectTemplateException, with
                // message and stack trace joined; other exceptions pass through unchanged.
                throw new SyIncorrectTemplateException(string.Format("{0}{1}", ex.Message, ex.StackTrace));
            }
            catch (TemplateCompilationException ex)
            {
                throw new SyIncorrectTemplateException(string.Format("{0}{1}", ex.Message, ex.StackTrace));
            }
        }

        private void InitializarRazorParser()
        {
            // The object is discarded; only the dynamic call has an effect.
            dynamic dummyObj = new ExpandoObject();
            dummyObj.Dummy = "";
        }
    }
}
