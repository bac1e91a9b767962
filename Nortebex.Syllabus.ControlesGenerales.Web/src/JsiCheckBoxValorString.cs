/*
 * Builds a jsiDataItem that describes an Ext JS checkbox as a JavaScript object literal held in a
 * string. The box starts unchecked. When it is checked, the client calls SetValue_Simple_Control
 * with 'S', and when it is unchecked, with 'N'. Each call passes the ambito id and the data store,
 * so the client side can record the value for that ambito.
 */
using System.Collections.Generic;
using Ext.Net;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class JsiCheckBoxValorString
    {
        /// <summary>
        /// The name feeds the item name, the control id and the inputValue, each as "chk" plus the
        /// name, so name "Fecha" yields "chkFecha" in all three places.
        /// </summary>
        public static jsiDataItem Get(string name, ServicioActividadAmbitoInfo ambito, string storeIDDataVariables, List<CalendarioActividadAmbito> AmbitosEdicion = null)
        {
            AmbitoGenericoCriterio criterio = AmbitoGenericoCriterio.New();
            criterio.OrigenDato = ambito.OrigenDato;
            // Doubled braces are string.Format escapes that emit single braces in the script. The
            // label and indicator text go through JSON.Serialize, so they land as quoted, escaped
            // literals. ambito.Id and storeIDDataVariables are placed unquoted, so the store id is
            // read as a JavaScript expression, such as a variable name, and not as a string.
            return new jsiDataItem
            {
                Nombre = string.Format("chk{0}", name),
                itemJSON = string.Format(@"{{
                                                id: ""chk{0}"",
                                                xtype: ""checkbox"",
                                                allowBlank: false,
                                                checked: false,
                                                fieldLabel: {1},
                                                indicatorText: {2},
                                                anchor: ""80%"",
                                                inputValue: ""chk{0}"",
                                                        listeners: {{
                                                          check: {{
                                                                fn: function(item,checked){{
                                                                    if (checked==true) {{
                                                                       /*@control. Control
                                                                        *@grid. Grid de Datos
                                                                        *@ambitoId: Identificador de ambito
                                                                        *@store: Variable de Datos
                                                                        *@evento: indica el evento producido
                                                                        */ 
                                                                        SetValue_Simple_Control('S', {3}, {4});
                                                                    }}else{{
                                                                       /*@valor. Control
                                                                        *@grid. Grid de Datos
                                                                        *@ambitoId: Identificador de ambito
                                                                        *@store: Variable de Datos
                                                                        *@evento: indica el evento producido
                                                                        */ 
                                                                        SetValue_Simple_Control('N', {3}, {4});
                                                                    }};
                                                                }}
                                                          }}
                                            }}
                                            }}", name, Ext.Net.JSON.Serialize(ambito.Nombre), Ext.Net.JSON.Serialize(ambito.TipoDatoCodigo), ambito.Id, storeIDDataVariables)
            };
        }
    }
}
