/*
 * Turns a dynamic-property template into a matching Ext.Net input field, keyed on the template's
 * value-type code. The field gets an ID built from a type-specific prefix plus the template Id,
 * and the template's label. For unrecognised codes it returns null.
 */
using Nortebex.Syllabus.Nucleo.BL;
using Ext.Net;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ControlesFactory
    {
        public static Ext.Net.Component CrearControl(PlantillaPropiedadDinamica plantilla)
        {
            Ext.Net.Component xt = null;
            // Example: CodigoTipoValor "TDNUMERO" with Id 7 gives a NumberField whose ID is
            // "nf_prd_7". The code comparison is exact and case-sensitive.
            switch (plantilla.CodigoTipoValor)
            {
                case "TDTEXTO":
                    xt = new Ext.Net.TextField();
                    xt.ID = string.Format("txf_prd_{0}", plantilla.Id);
                    break;
                case "TDNUMERO":
                    xt = new Ext.Net.NumberField();
                    xt.ID = string.Format("nf_prd_{0}", plantilla.Id);
                    break;
                case "TDFECHA":
                    xt = new Ext.Net.DateField();
                    xt.ID = string.Format("dtf_prd_{0}", plantilla.Id);
                    break;
                // Returns before FieldLabel is set, so callers get null rather than an unlabelled
                // control and must check for it.
                default: return null;
            }
            xt.FieldLabel = plantilla.Etiqueta;
            return xt;
        }

    }
}
