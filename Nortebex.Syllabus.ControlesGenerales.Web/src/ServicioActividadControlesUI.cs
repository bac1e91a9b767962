/*
 * Builds the Ext.Net form rows for a list of activity scopes, plus the client script that reads
 * their values back. GetControlesActividad walks the scopes in Orden order. For each one it asks
 * GetComponent for a control matching the scope's UserControlCodigo, lets LoadDataControl fill its
 * store and any saved value, and places it beside an HTML label in a two-column panel. Through its
 * ref parameter it also writes a script that attaches a getValuesDynamic function to the
 * container's client object. GetFnJsGetValuesDynamic returns the call expression for that
 * function, which works only after the script has run in the page.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web {
    using Nortebex.Syllabus.Framework.Web;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Ext.Net;
    using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
    using Nortebex.Syllabus.ModuloComponenteEducativo.BL;

    /// <summary>
    /// Clase de servicios para los controles generados en componente UI de actividades.
    /// </summary>
    public class ServicioActividadControlesUI {
        /// <summary>
        /// GetComponent and LoadDataControl compare these codes with each scope's UserControlCodigo
        /// to choose the control type and how its data is loaded.
        /// </summary>
        public const string ComboBoxSimple = "CMBSIMPLE";
        public const string ComboBoxMultiple = "CMBSELMUL";
        public const string CheckBox = "CHEBOX";
        public const string TextBox = "TXTBOX";
        public const string NumberField = "NMBFIELD";

        /// <summary>
        /// Name of the client function that GetControlesActividad defines and
        /// GetFnJsGetValuesDynamic calls; both use this constant, so the call and the definition
        /// always agree.
        /// </summary>
        private const string FnJsGetValuesDynamic = "getValuesDynamic";

        /// <summary>
        /// Returns one row panel for each scope that yields a control. It replaces codeJsToAdd with
        /// the script the caller must add to the page for the value reader to exist. When
        /// ambitosEdicion is given, its entries become the controls' initial values.
        /// </summary>
        public static IEnumerable<Component> GetControlesActividad(ref string codeJsToAdd, List<Nortebex.Syllabus.ConfiguracionProceso.BL.ServicioActividadAmbitoInfo> ambitos, string contenedorClientID,
                                                                   IEnumerable<Nortebex.Syllabus.ConfiguracionSistema.BL.CalendarioActividadAmbito> ambitosEdicion = null) {
            List<Component> columns = new System.Collections.Generic.List<Component>();
            // Starts at -1 so the first scope gets index 0. The index still advances for a scope
            // whose control is skipped, so ids stay unique but can have gaps: container pnl gives
            // pnl_0 and pnl_2 when the second scope yields no control.
            int inx = -1;
            var ambAux = ambitos.OrderBy(ord => ord.Orden);
            // Lista para manejar los datos en js.
            var data = new List<object>();

            foreach (var amb in ambAux) {
                inx++;
                // No edit values are passed here; LoadDataControl applies them right after.
                Component ctrl = ServicioActividadControlesUI.GetComponent(contenedorClientID + "_" + inx, amb, null);
                // A scope without a control gets no row and no entry in the client data.
                if (ctrl == null) { continue; }
                ServicioActividadControlesUI.LoadDataControl(ref ctrl, amb, ambitosEdicion);
                // A control counts as multi-value only when it has a ccIsValueArray config item
                // whose value is "1". The checkbox, number and text fields that GetComponent
                // builds directly never get that item, so they stay single-value.
                bool isValueArray = false;
                var configVal = ctrl.CustomConfig.Where(x => x.Name == "ccIsValueArray").FirstOrDefault();
                if (configVal != null) {
                    isValueArray = ((BaseParameter)configVal).Value == "1";
                }
                // Each entry ties the control's static ID to its scope id; the script evaluates
                // _idControl as a global name and reports _ambitoId back as ambitoId.
                data.Add(new { _idControl = ctrl.ID, _ambitoId = amb.Id, _isValueArray = isValueArray });

                // The label shows the scope's TipoDatoCodigoToHtml as raw HTML next to the
                // control.
                var lblHtml = new Ext.Net.Label { Html = amb.TipoDatoCodigoToHtml };

                var colPa = new Ext.Net.Panel {
                    Layout = "Column", Height = 39,AnchorHorizontal="96%" , Border = false, Padding = 3 
                };
                // The control column takes 0.84 of the row and the label column takes the rest, 1
                // - 0.84 = 0.16, so together they always fill the row.
                var colCtrl = new Ext.Net.Panel {
                    ColumnWidth = 0.84, AutoHeight = true, Border = false, Layout = "Anchor", LabelWidth = 81
                };
                var colLbl = new Ext.Net.Panel {
                    ColumnWidth = 1 - colCtrl.ColumnWidth, AutoHeight = true, Border = false
                };
                colPa.Add(colCtrl);
                colPa.Add(colLbl);

                colCtrl.Add(ctrl);
                colLbl.Add(lblHtml);
                columns.Add(colPa);
            }

            // This assigns a function to the container's client object. The function evals each
            // _idControl as a global name and skips any control it can't resolve or that has no
            // getValue. Multi-value entries become integer ids, each with its Id/Codigo/Nombre
            // record from the store, or null when the store no longer holds it. A single ComboBox
            // value is parsed to an integer, and other controls pass their raw value through.
            codeJsToAdd = string.Format(@"
                {0}.{1} = function(){{
                    var dataToClient = {2};
                    var dataValues = new Array();

                    function _getDataCombo(combo, idCombo){{
                        if(!combo.getStore){{
                            return null;
                        }}
                        if(idCombo === undefined){{
                            idCombo = combo.getValue();
                        }}
                        
                        if(!idCombo){{
                            return null;
                        }}

                        var record = combo.getStore().getById(idCombo);
                        if(!record){{
                            return null;
                        }}
                        var dataRecord = record.data;
                        return {{
                            Id: dataRecord.Id,
                            Codigo: dataRecord.Codigo,
                            Nombre: dataRecord.Nombre
                        }}
                    }};

                    Ext.each(dataToClient, function(data){{
                        var control = eval(data._idControl);
                        if(control && control.getValue){{
                            var valores = control.getValue();
                            var dataControl = new Array();
                            if(data._isValueArray){{
                                if(valores && !Ext.isArray(valores)){{
                                    valores = valores+'';
                                    valores = valores.split(',');
                                }}
                                valores = (valores ? valores: []);
                                
                                for(var i=0, idSel; i < valores.length; i++){{
                                    idSel = parseInt(valores[i]);
                                    valores[i] = idSel;
                                    
                                    dataControl.push(_getDataCombo(control, idSel));
                                }}
                            }}
                            else{{
                                if(control instanceof Ext.form.ComboBox){{
                                    valores = parseInt(valores);
                                    dataControl = _getDataCombo(control);
                                }}
                                else{{
                                    dataControl = valores;
                                }}
                            }}

                            dataValues.push({{
                                ambitoId: parseInt(data._ambitoId),
                                valores: valores,
                                isValueArray: (data._isValueArray ? true:false),
                                dataControl: dataControl
                            }});
                        }}
                    }});
                   /* alert('dataValues: '+ Ext.encode(dataValues)); */
                    return dataValues;
                }};
            ", contenedorClientID, FnJsGetValuesDynamic, Ext.Net.JSON.Serialize(data));


            // Rows keep the Orden order of the scopes, the same order as the entries the script
            // reads.
            return columns;
        }

        /// <summary>
        /// Builds the call expression for the reader script, so pnl gives pnl.getValuesDynamic().
        /// The function exists only after the codeJsToAdd for the same container has run.
        /// </summary>
        public static string GetFnJsGetValuesDynamic(string contenedorClientID) {
            return string.Format("{0}.{1}()", contenedorClientID, FnJsGetValuesDynamic);
        }

        /// <summary>
        /// Devuelve el tipo de compponente UI para el ámbito actividad.
        /// </summary>
        /// <param name="prefixId">Prefijo del Id de cada componente UI</param>
        /// <param name="ambito">Ámbito actividad</param>
        /// <returns>Componente UI</returns>
        public static Component GetComponent(string prefixId, Nortebex.Syllabus.ConfiguracionProceso.BL.ServicioActividadAmbitoInfo ambito,
                                             List<Nortebex.Syllabus.ConfiguracionSistema.BL.CalendarioActividadAmbito> ambitosEdicion = null) {
            Component ctrl = null;
            // Se obtiene el tipo de componente UI dependiendo del valor del ámbito actividad.
            switch (ambito.UserControlCodigo) {
                case ServicioActividadControlesUI.ComboBoxMultiple:
                    ctrl = ControlesUIServicioActivadad.NewComboBoxMultiple(prefixId);
                    break;
                case ServicioActividadControlesUI.ComboBoxSimple:
                    ctrl = ControlesUIServicioActivadad.NewComboBoxSimple(prefixId);
                    break;
                case ServicioActividadControlesUI.CheckBox:
                    // Each control type gets its own literal prefix, which keeps ids apart: prefix
                    // pnl_1 gives _chk_pnl_1 for a checkbox.
                    ctrl = new Ext.Net.Checkbox { ID = "_chk_" + prefixId };
                    break;
                case ServicioActividadControlesUI.NumberField:
                    ctrl = new Ext.Net.NumberField { ID = "_nuf_" + prefixId };
                    // ccIsNumber is a marker config item set only on number fields.
                    ctrl.CustomConfig.Add(new ConfigItem("ccIsNumber", "1", ParameterMode.Value));
                    break;
                case ServicioActividadControlesUI.TextBox:
                    ctrl = new Ext.Net.TextField { ID = "_txf_" + prefixId };
                    break;
                // Unknown codes get a multi combo here, but LoadDataControl has no case for them,
                // so that combo is left without store data or a value.
                default:
                    // Por defecto se cargará un combo seleccion multiple
                    ctrl = ControlesUIServicioActivadad.NewComboBoxMultiple(prefixId);
                    break;
            }
            // Only the combo factories can yield null here; the caller then skips the scope.
            if (ctrl == null) {
                return null;
            }
            // Static id mode keeps the client id equal to ID, which is the name the reader script
            // evaluates.
            ctrl.IDMode = IDMode.Static;
            ctrl.FieldLabel = ambito.Nombre;
            ctrl.AnchorHorizontal = "99%";

            // Every control returned carries its scope id as ccAmbitoId.
            ctrl.CustomConfig.Add(new ConfigItem("ccAmbitoId", ambito.Id.ToString(), ParameterMode.Value));
            return ctrl;
        }

        /// <summary>
        /// Fills the control from GetComponent with its list data and saved value. Each cast below
        /// expects the type GetComponent built for the same UserControlCodigo, and throws
        /// InvalidCastException if the control is of another type.
        /// </summary>
        private static void LoadDataControl(ref Ext.Net.Component ctrl, Nortebex.Syllabus.ConfiguracionProceso.BL.ServicioActividadAmbitoInfo ambito,
                                                                   IEnumerable<Nortebex.Syllabus.ConfiguracionSistema.BL.CalendarioActividadAmbito> ambitosEdicion = null) {
            // List items come from AmbitoGenericList, queried with the scope's OrigenDato.
            var ambCriteria = Nortebex.Syllabus.ConfiguracionSistema.BL.AmbitoGenericoCriterio.New();
            ambCriteria.OrigenDato = ambito.OrigenDato;
            var amb = Nortebex.Syllabus.ConfiguracionSistema.BL.AmbitoGenericList.GetAmbitoGenericList(ambCriteria);
            var ambitoActividadesEdicion = new List<Nortebex.Syllabus.ConfiguracionSistema.BL.CalendarioActividadAmbito>();
            if (ambitosEdicion != null) {
                // Saved values are matched to this scope by VariableNegocioId. With no edit list
                // nothing matches, so no value is set.
                foreach (var ctrx in ambitosEdicion.Where(whr => whr.VariableNegocioId == ambito.VariableNegocioId).ToList()) {
                    ambitoActividadesEdicion.Add(ctrx);
                }
            }

            // Se carga un ámbito actividad en la edición.
            Nortebex.Syllabus.ConfiguracionSistema.BL.CalendarioActividadAmbito ambitoAEditar = null;
            // Single-value controls use only the first match; any later matches are ignored.
            if(ambitoActividadesEdicion.Count > 0) {
                ambitoAEditar = ambitoActividadesEdicion.First();
            } 

            switch (ambito.UserControlCodigo) {
                case ServicioActividadControlesUI.ComboBoxSimple:
                    // The items are bound directly to the simple combo's store, and the saved
                    // Valor is selected when there is one.
                    var cmb = (Ext.Net.ComboBox)ctrl;
                    var st = cmb.GetStore();
                    st.DataSource = amb;
                    st.DataBind();
                    if(ambitoAEditar != null) {
                        cmb.SetValue(ambitoAEditar.Valor);
                    }
                    break;
                case ServicioActividadControlesUI.ComboBoxMultiple:
                    var cbm = (Ext.Net.MultiCombo)ctrl;
                    var stm = cbm.GetStore();
                   
                    // Besides ItemHTML, each record keeps Id, Codigo and Nombre, the fields the
                    // reader script copies from each selected record.
                    var dataToCmb = new List<object>();
                    
                    foreach (var item in amb) {
                        // ItemHTML, the combo's display field, holds markup that shows the name in
                        // bold followed by the code in parentheses; both are encoded as text.
                        dataToCmb.Add(new { Id = item.Id, Codigo = item.Codigo, Nombre = item.Nombre, ItemHTML = "<div class='x-wrap'><b>"+HttpUtility.HtmlEncode(item.Nombre)+"</b> ("+HttpUtility.HtmlEncode(item.Codigo)+")</div>" });
                    }
                    stm.DataSource = dataToCmb;
                    stm.DataBind();

                    if (ambitoActividadesEdicion.Count > 0) {
                        // All matching saved values are joined with commas, so Valor 4 and 9 give
                        // "4,9". The reader script splits such a string on commas and parses each
                        // part as an integer.
                        cbm.SetValue(string.Join(",", ambitoActividadesEdicion.Select(x => x.Valor).ToArray()));
                    }
                    break;
                case ServicioActividadControlesUI.NumberField:
                    // Number, check and text controls have no store to bind; they only receive the
                    // raw saved Valor.
                    var numField = (Ext.Net.NumberField)ctrl;
                    if (ambitoAEditar != null) {
                        numField.SetValue(ambitoAEditar.Valor);
                    }
                    break;
                case ServicioActividadControlesUI.CheckBox:
                    var checkValue = (Ext.Net.Checkbox)ctrl;
                    if (ambitoAEditar != null) {
                        checkValue.SetValue(ambitoAEditar.Valor);
                    }
                    break;
                case ServicioActividadControlesUI.TextBox:
                    var txtValue = (Ext.Net.TextField)ctrl;
                    if (ambitoAEditar != null) {
                        txtValue.SetValue(ambitoAEditar.Valor);
                    }
                    break;
            }
        }
    }
}
