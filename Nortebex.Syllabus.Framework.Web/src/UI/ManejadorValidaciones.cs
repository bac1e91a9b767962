/*
 * Validation control that, on full page loads, registers three embedded client scripts with the
 * page's Ext.Net ResourceManager during OnInit. GenerarValidaciones asks xVal's active rule
 * providers for a type's rules and appends the rendered rule script as a literal child control.
 * Each call adds one more literal, so several types can be emitted under different prefixes.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Ext.Net;
using xVal;


namespace Nortebex.Syllabus.Framework.Web.UI
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:ManejadorValidaciones runat=server></{0}:ManejadorValidaciones>")]
    public class ManejadorValidaciones:AbstractManejadorValidaciones
    {
        private Dictionary<String, String> ReglasJson = new Dictionary<String, String>();

        private Guid _identificadorManejador = Guid.Empty;

        /// <summary>
        /// Creates a GUID on first read and returns it on later reads of the same instance. The
        /// value is not kept in ViewState, so each request's instance gets a new one.
        /// </summary>
        public override Guid IdentificadorManejador
        {
            get
            {
                if (_identificadorManejador == Guid.Empty)
                {
                    _identificadorManejador = Guid.NewGuid();
                }
                return _identificadorManejador;
            }
        }

        protected override void OnInit(EventArgs e)
        {

            // Skips script registration on Ext.Net AJAX requests, so the includes are registered
            // only when the full page is rendered.
            if(!IsCallAjax())
            this.EscribirRecursos();

        }


        private static Boolean IsCallAjax()
        {
            return ExtNet.IsAjaxRequest;
        }

        private void EscribirRecursos()
        {
            if (IsCallAjax()) return;
            var ressource_manager = Ext.Net.ResourceManager.GetInstance(Page);
            // A page without a ResourceManager makes initialization throw.
            if (ressource_manager == null)
            {
                throw new InvalidOperationException("ResourceManager is required per Page.");
            }
            // GetWebResourceUrl resolves each name against the assembly of the runtime type. The
            // names must therefore match resources embedded in the assembly that declares the
            // control's actual type, which for a subclass may be a different assembly.
            ressource_manager.RegisterClientScriptInclude("Nortebex.Syllabus.Framework.Web.Recursos.Scripts.xVal-Messages.js", Page.ClientScript.GetWebResourceUrl(this.GetType(),"Nortebex.Syllabus.Framework.Web.Recursos.Scripts.xVal-Messages.js"));
            ressource_manager.RegisterClientScriptInclude("Nortebex.Syllabus.Framework.Web.Recursos.Scripts.xVal-Extjs-Validator.js", Page.ClientScript.GetWebResourceUrl(this.GetType(), "Nortebex.Syllabus.Framework.Web.Recursos.Scripts.xVal-Extjs-Validator.js"));
            ressource_manager.RegisterClientScriptInclude("Nortebex.Syllabus.Framework.Web.Recursos.Scripts.Validaciones-Personalizadas-Extjs.js", Page.ClientScript.GetWebResourceUrl(this.GetType(), "Nortebex.Syllabus.Framework.Web.Recursos.Scripts.Validaciones-Personalizadas-Extjs.js"));
        }       



        private Dictionary<String, xVal.Html.ValidationInfo> _setRulesJson = new Dictionary<String, xVal.Html.ValidationInfo>();


        public override void GenerarValidaciones(Type tipoObjeto)
        {
            // Uses the type's simple name as the prefix; for example, a type named Curso gives the
            // prefix "Curso".
            GenerarValidaciones(tipoObjeto, tipoObjeto.Name);
        }

        public override void GenerarValidaciones(Type tipoObjeto, String prefijo)
        {
            xVal.RuleProviders.RuleSet setRules = xVal.ActiveRuleProviders.GetRulesForType(tipoObjeto);
            // ValidationInfo combines the rule set with the prefix. Its ToString output is the
            // script text added to the page.
            xVal.Html.ValidationInfo js = new xVal.Html.ValidationInfo(setRules, prefijo);
            LiteralControl scriptContent = new LiteralControl(js.ToString());
            Controls.Add(scriptContent);
        }

        private string GetLinkJs(string pathfile)
        {
            return string.Format("<script type='text/javascript' src='{0}'></script>", Page.ClientScript.GetWebResourceUrl(this.GetType(), pathfile));
        }

     

    }
}
