/*
 * Attribute carrying one CSS class name, readable and settable after construction.
 */
using System;
namespace ILOG.Rules.Web.Dtx.WebForms {
    internal class CssClassAttribute : Attribute {
        public CssClassAttribute(string cssClass) {
            CssClass = cssClass;
        }

        public String CssClass { get; set; }
    }
}
