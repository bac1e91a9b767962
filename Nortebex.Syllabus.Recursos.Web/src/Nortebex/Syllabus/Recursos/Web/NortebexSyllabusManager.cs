/*
 * Registers this library's stylesheet and scripts with the page's Ext.Net ResourceManager when the
 * control builds its children, but only on full page requests. AgregarRecursos reads two
 * appSettings: an optional script path, registered as given, and a theme name that picks one of
 * three embedded stylesheets. It then registers two embedded scripts whatever the theme. A
 * ResourceManager must already be on the page, or an InvalidOperationException is thrown.
 */
using System;
using System.Configuration;
using System.Security;
using System.Security.Permissions;
using System.Web;
using Ext.Net;
using System.IO.Compression;
using System.Web.UI;
using Nortebex.Syllabus.Recursos.Web;




namespace Nortebex.Syllabus.Recursos.Web
{
    [ToolboxData("<{0}:NortebexSyllabusManager runat=server/>")]
    public class NortebexSyllabusManager : AbstractManejadorRecursos
    {
        /// <summary>
        /// Prefix joined with a dot to each file name to form the manifest name passed to
        /// GetWebResourceUrl.
        /// </summary>
        private const string NameSpaceRecursos = "Nortebex.Syllabus.Recursos.Web.Recursos";

        /// <summary>
        /// Guid.Empty marks "not yet created", so a new Guid is made on the first read and then
        /// kept for the life of this instance.
        /// </summary>
        private Guid _identificadorManejador = Guid.Empty;
        public override Guid IdentificadorManejador
        {
            get
            {
                if (_identificadorManejador == Guid.Empty)
                    _identificadorManejador = Guid.NewGuid();
                return _identificadorManejador;
            }
        }

        
        /// <summary>
        /// Code access security demand: every caller on the stack must hold FullTrust, or a
        /// SecurityException is raised before the method runs.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void CreateChildControls()
        {
            // Resources are registered on every full page request, never on Ext.Net ajax requests.
            if (!X.IsAjaxRequest)
            {
                AgregarRecursos();                    
            }

        }

       
        public override void AgregarRecursos()
        {
            // The value is used unchanged as the script URL, not looked up among embedded
            // resources; a null, empty or blank setting skips this include.
            string pathfile = ConfigurationManager.AppSettings["Nortebex.Syllabus.js.Config.PathFile"];
            // Matched against the enum names with exact case, so "SERVICIOS_DOCENTE" picks the sdc
            // sheet, while "DEFAULT", a missing key or any other text falls through to the general
            // sheet.
            string themeSelected = ConfigurationManager.AppSettings["Nortebex.Syllabus.Recursos.Theme"];     

            //Pagina Ext.Net
            ResourceManager extResource = ResourceManager.GetInstance(Page);
            if (extResource != null) 
            {
                //Registrar configuracion automatica js
                if (!string.IsNullOrWhiteSpace(pathfile))
                {
                    // The first argument is the registration key and the second is the URL.
                    extResource.RegisterClientScriptInclude(
                       "Nortebex.Syllabus.js.Config.PathFile",
                       pathfile);
                }

                //Registrar estilo css
                if (themeSelected == Themes.SERVICIOS_ESTUDIANTE.ToString())
                {
                    // The embedded resource name is the namespace, a dot and the file name, for
                    // example
                    // "Nortebex.Syllabus.Recursos.Web.Recursos.syllabus.css.nortebex-syllabus-ses.css".
                    extResource.RegisterClientStyleInclude(
                       "syllabus.css.nortebex-syllabus-ses.css",
                       Page.ClientScript.GetWebResourceUrl(this.GetType(), string.Format("{0}.{1}", NameSpaceRecursos, "syllabus.css.nortebex-syllabus-ses.css"))
                       );
                }
                else if (themeSelected == Themes.SERVICIOS_DOCENTE.ToString())
                {
                    extResource.RegisterClientStyleInclude(
                       "syllabus.css.nortebex-syllabus-sdc.css",
                       Page.ClientScript.GetWebResourceUrl(this.GetType(), string.Format("{0}.{1}", NameSpaceRecursos, "syllabus.css.nortebex-syllabus-sdc.css"))
                       );
                }
                else
                {
                    extResource.RegisterClientStyleInclude(
                       "syllabus.css.nortebex-syllabus-general.css",
                       Page.ClientScript.GetWebResourceUrl(this.GetType(), string.Format("{0}.{1}", NameSpaceRecursos, "syllabus.css.nortebex-syllabus-general.css"))
                       );
                }

                // These two scripts are registered whenever a ResourceManager exists, after the
                // one stylesheet chosen above.
                extResource.RegisterClientScriptInclude(
                       "syllabus.js.nortebex-syllabus-resources.js",
                       Page.ClientScript.GetWebResourceUrl(this.GetType(), string.Format("{0}.{1}", NameSpaceRecursos, "syllabus.js.nortebex-syllabus-resources.js"))
                       );

                extResource.RegisterClientScriptInclude(
                      "syllabus.js.nortebex-syllabus-general.js",
                      Page.ClientScript.GetWebResourceUrl(this.GetType(), string.Format("{0}.{1}", NameSpaceRecursos, "syllabus.js.nortebex-syllabus-general.js"))
                      );

            }
            else
            {
                // Reached when ResourceManager.GetInstance finds no manager for this Page.
                throw new InvalidOperationException("ResourceManager is required per Page.");
            }


        }



        /// <summary>
        /// The argument is a full manifest resource name, not a URL; the result is a stylesheet
        /// link tag whose href comes from GetWebResourceUrl.
        /// </summary>
        private string GetLinkHref(string pathfile) {
            return
                string.Format("<link href='{0}' rel='stylesheet' type='text/css' />", Page.ClientScript.GetWebResourceUrl(this.GetType(), pathfile));
        }

        /// <summary>
        /// Same as GetLinkHref, but returns a script tag that loads the resource URL.
        /// </summary>
        private string GetLinkJs(string pathfile)
        {
            return
                string.Format("<script type='text/javascript' src='{0}'></script>", Page.ClientScript.GetWebResourceUrl(this.GetType(), pathfile));
        }


    }
}
