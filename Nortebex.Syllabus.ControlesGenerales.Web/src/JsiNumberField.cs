/*
 * Builds the client-side definition of a whole-number input bound to one scope item, returned as a
 * jsiDataItem with its name and an Ext JS numberfield literal. Every change to the field is passed
 * at once to the page's SetValue_Simple_Control function, together with the scope id and the store
 * variable, as the checkbox builder does with 1 or 0.
 */
using System;
using System.Collections.Generic;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Ext.Net;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class JsiNumberField
    {
        #region METHODS PUBLIC

        /// <summary>
        /// Obtiene NumberField
        /// </summary>
        /// <param name="name">Nombre del control</param>
        /// <param name="ambito">Ambito</param>
        /// <param name="storeIDDataVariables">Store IDataItems</param>
        /// <param name="AmbitosEdicion">Calendario servicio</param>
        /// <returns>Retorna el código del control</returns>
        public static jsiDataItem Get(string name, ServicioActividadAmbitoInfo ambito, string storeIDDataVariables, List<CalendarioActividadAmbito> AmbitosEdicion = null)
        {
            AmbitoGenericoCriterio criterio = AmbitoGenericoCriterio.New();
            criterio.OrigenDato = ambito.OrigenDato;

            jsiDataItem retorno = new jsiDataItem();
            // The nbf prefix is shared with the component id in the literal, so a name of Edad
            // gives nbfEdad for both.
            retorno.Nombre = String.Format("nbf{0}", name);
            // The field rejects blanks, decimals and negatives and allows at most five characters,
            // so the largest valid entry is 99999. As in the checkbox literal, the label and
            // indicator text are JSON-serialized while the scope id and store id are inserted raw.
            // The change listener forwards newValue as the field reports it, so entering 42 with
            // scope id 7 and store storeVars calls SetValue_Simple_Control(42, 7, storeVars).
            retorno.itemJSON = String.Format(@"{{
                                                  id: ""nbf{0}"",
                                                  xtype: ""numberfield"",
                                                  decimalSeparator: "","",
                                                  fieldLabel: {1},
                                                  maxLength: 5,
                                                  allowDecimals: false,
                                                  allowNegative: false, 
                                                  allowBlank: false,
                                                  indicatorText: {2},
                                                  anchor: ""80%"",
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
                                                }}", name, JSON.Serialize(ambito.Nombre), JSON.Serialize(ambito.TipoDatoCodigo), ambito.Id, storeIDDataVariables);


            return retorno;
        }
        #endregion
    }
}
