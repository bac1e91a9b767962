using System.Web.UI;

// Hojas de estilo de los temas y scripts que NortebexSyllabusManager registra en la página
// (WebResource.axd).
[assembly: WebResource("Nortebex.Syllabus.Recursos.Web.Recursos.syllabus.css.nortebex-syllabus-general.css", "text/css")]
[assembly: WebResource("Nortebex.Syllabus.Recursos.Web.Recursos.syllabus.css.nortebex-syllabus-ses.css", "text/css")]
[assembly: WebResource("Nortebex.Syllabus.Recursos.Web.Recursos.syllabus.css.nortebex-syllabus-sdc.css", "text/css")]
[assembly: WebResource("Nortebex.Syllabus.Recursos.Web.Recursos.syllabus.js.nortebex-syllabus-resources.js", "text/javascript")]
[assembly: WebResource("Nortebex.Syllabus.Recursos.Web.Recursos.syllabus.js.nortebex-syllabus-general.js", "text/javascript")]
