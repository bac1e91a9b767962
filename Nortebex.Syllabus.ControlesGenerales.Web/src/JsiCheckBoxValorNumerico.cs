/*
 * Builds the client-side definition of a checkbox bound to one scope item, returned as a
 * jsiDataItem holding its name and an Ext JS config literal in itemJSON. The page that embeds the
 * literal must define a JavaScript function SetValue_Simple_Control and a variable whose name is
 * passed as the store id, because the checkbox's check listener calls that function with them. The
 * checkbox reports its state as a number, 1 or 0, rather than as a boolean.
 */
using System;
using System.Collections.Generic;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Ext.Net;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class JsiCheckBoxValorNumerico
    {
        #region METHODS PUBLIC

        /// <summary>
        /// Obtiene CheckBox
        /// </summary>
        /// <param name="name">Nombre del control</param>
        /// <param name="ambito">Ambito</param>
        /// <param name="storeIDDataVariables">Store IDataItems</param>
        /// <param name="AmbitosEdicion">Calendario servicio</param>
        /// <returns></returns>
        public static jsiDataItem Get(string name, ServicioActividadAmbitoInfo ambito, string storeIDDataVariables, List<CalendarioActividadAmbito> AmbitosEdicion = null)
        {
            AmbitoGenericoCriterio criterio = AmbitoGenericoCriterio.New();
            criterio.OrigenDato = ambito.OrigenDato;

            jsiDataItem retorno = new jsiDataItem();
            // The name gets the chk prefix, the same prefix the literal below uses for the
            // component id and inputValue, so Nombre matches the id of the rendered control; a
            // name of Edad gives chkEdad for both.
            retorno.Nombre = String.Format("chk{0}", name);
            // Doubled braces are String.Format escapes that emit single braces in the JavaScript.
            // The label and indicator text go through JSON.Serialize, so they arrive as quoted,
            // escaped string literals. The scope id and the store id are inserted as they are, so
            // the store id must be a valid JavaScript identifier naming the store variable. With
            // scope id 7 and store id storeVars, checking calls SetValue_Simple_Control(1, 7,
            // storeVars) and unchecking calls it with 0.
            retorno.itemJSON = String.Format(@"{{
                                                id: ""chk{0}"",
                                                xtype: ""checkbox"",
                                                allowBlank: false,
                                                checked: false,
                                                fieldLabel: {1},
                                                anchor: ""80%"",
                                                indicatorText: {2},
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
                                                                        SetValue_Simple_Control(1, {3}, {4});
                                                                    }}else{{
                                                                       /*@valor. Control
                                                                        *@grid. Grid de Datos
                                                                        *@ambitoId: Identificador de ambito
                                                                        *@store: Variable de Datos
                                                                        *@evento: indica el evento producido
                                                                        */ 
                                                                        SetValue_Simple_Control(0, {3}, {4});
                                                                    }};
                                                                }}
                                                          }}
                                            }}
                                            }}", name, JSON.Serialize(ambito.Nombre), JSON.Serialize(ambito.TipoDatoCodigo), ambito.Id, storeIDDataVariables);


            // A new item is built on each call; nothing is cached between calls.
            return retorno;
        }
        #endregion
    }
}
