using System.Web.UI;

// Scripts de validación que ManejadorValidaciones registra en la página (WebResource.axd).
[assembly: WebResource("Nortebex.Syllabus.Framework.Web.Recursos.Scripts.xVal-Messages.js", "text/javascript")]
[assembly: WebResource("Nortebex.Syllabus.Framework.Web.Recursos.Scripts.xVal-Extjs-Validator.js", "text/javascript")]
[assembly: WebResource("Nortebex.Syllabus.Framework.Web.Recursos.Scripts.Validaciones-Personalizadas-Extjs.js", "text/javascript")]
