/*
 * Builds the client configuration for one required Ext JS text field as a JSON-like string, using
 * the data of one ambito. The result pairs the field name with that configuration. When the
 * field's value changes in the browser, the configuration reports the new value through
 * SetValue_Simple_Control, together with the ambito id and a data store variable.
 */
using System;
using System.Collections.Generic;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class JsiTextField
    {
        /// <summary>
        /// The name gets the prefix "txf", and the same prefixed string is used both as Nombre and
        /// as the client-side id, so the two always match. For example, name "Edad", ambito Id 5
        /// and store "storeVars" give the id "txfEdad" and the listener call
        /// SetValue_Simple_Control(newValue, 5, storeVars).
        /// </summary>
        public static jsiDataItem Get(string name, ServicioActividadAmbitoInfo ambito, string storeIDDataVariables,List<CalendarioActividadAmbito> AmbitosEdicion = null)
        {
            AmbitoGenericoCriterio ambitoCriterio = AmbitoGenericoCriterio.New();
            ambitoCriterio.OrigenDato = ambito.OrigenDato;

            // The braces are doubled because String.Format treats single braces as placeholders.
            // The ambito name and type code go through JSON.Serialize so that they become valid
            // quoted JavaScript strings. The ambito Id and the store name are inserted unquoted,
            // so the store name is read in the browser as a variable reference and not as text.
            jsiDataItem jstfdInfo = new jsiDataItem
            {
                Nombre = String.Format("txf{0}", name),
                itemJSON = String.Format(
                                @"{{
                                                  id: ""txf{0}"",
                                                  xtype: ""textfield"",
                                                  allowBlank: false,
                                                  fieldLabel: {1},
                                                  indicatorText: {2},
                                                  anchor: ""80%"",
                                                  maxLength: 30,
                                                  listeners: {{
                                                              change: {{
                                                                          fn: function(item,newValue,oldValue){{
                                                                                   /*@valor. Valor de control
                                                                                    *@ambitoId: Identificador de ambito
                                                                                    *@store: Variable de Datos
                                                                                    */ 
                                                                                    SetValue_Simple_Control(newValue, {3}, {4});
                                                                                }}
                                                                        }}
                                                            }}
                                                }}",
                                                name,
                                                Ext.Net.JSON.Serialize(ambito.Nombre),
                                                Ext.Net.JSON.Serialize(ambito.TipoDatoCodigo),
                                                ambito.Id,
                                                storeIDDataVariables
                                   )
            };
            return jstfdInfo;
        }
    }
}
