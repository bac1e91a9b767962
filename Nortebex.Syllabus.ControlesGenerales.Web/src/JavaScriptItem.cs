/*
 * Chooses, from the UserControlCodigo of one ServicioActividadAmbitoInfo, which builder makes its
 * jsiDataItem.
 */
using System.Collections.Generic;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Item para generar el javascript
    /// </summary>
    public class JavaScriptItem
    {
        /// <summary>
        /// These codes are also matched in CombinacionAmbitos. There, the two combo codes and a
        /// blank code make the submitted value an array of options, and the other codes make it a
        /// single string.
        /// </summary>
        public const string ComboBoxSimple = "CMBSIMPLE";
        public const string ComboBoxMultiple = "CMBSELMUL";
        public const string CheckBox = "CHEBOX";
        public const string TextBox = "TXTBOX";
        public const string NumberField = "NMBFIELD";

        /// <summary>
        /// Passes every argument unchanged to the chosen builder. An unknown code, or a null code
        /// since no case matches it, falls back to JsiComboGrid, the same builder ComboBoxMultiple
        /// uses.
        /// </summary>
        public static jsiDataItem Get(string name, ServicioActividadAmbitoInfo ambito,
            string storeIDDataVariables, List<CalendarioActividadAmbito> ambitosEdicion = null)
        {
            jsiDataItem javaScriptItem = null;
            switch (ambito.UserControlCodigo)
            {
                case ComboBoxMultiple:
                    javaScriptItem = JsiComboGrid.Get(name, ambito, storeIDDataVariables, ambitosEdicion);
                    break;
                case ComboBoxSimple:
                    javaScriptItem = JsiComboSimple.Get(name, ambito, storeIDDataVariables, ambitosEdicion);
                   break;
                case CheckBox:
                    javaScriptItem = JsiCheckBoxValorNumerico.Get(name, ambito, storeIDDataVariables, ambitosEdicion);
                    break;
                case NumberField:
                    javaScriptItem = JsiNumberField.Get(name, ambito, storeIDDataVariables, ambitosEdicion);
                    break;
                case TextBox:
                    javaScriptItem = JsiTextField.Get(name, ambito, storeIDDataVariables, ambitosEdicion);
                    break;
                default:
                    javaScriptItem = JsiComboGrid.Get(name, ambito, storeIDDataVariables, ambitosEdicion);
                    break;
            }

            return javaScriptItem;
        }
    }
}
