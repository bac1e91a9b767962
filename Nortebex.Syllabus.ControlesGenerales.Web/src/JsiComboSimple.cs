/*
 * Builds the client-side script for a required combo box listing generic scope items with the same
 * data origin as the given scope, and returns it with the component name. The fetched list is
 * serialized into an in-memory paging store. Picking an entry passes the record data, the scope Id
 * and the given data-variables store reference to the client function SetValue_Combo_Simple.
 */
using System;
using System.Collections.Generic;
using Ext.Net;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class JsiComboSimple
    {
        /// <summary>
        /// name, ambito.Id and storeIDDataVariables are inserted into the script unquoted, so each
        /// must already be valid script text, for example a plain identifier for name.
        /// </summary>
        public static jsiDataItem Get(String name, ServicioActividadAmbitoInfo ambito, String storeIDDataVariables, List<CalendarioActividadAmbito> AmbitosEdicion = null)
        {
            AmbitoGenericoCriterio criterioAmbitoGenerico = AmbitoGenericoCriterio.New();

            criterioAmbitoGenerico.OrigenDato = ambito.OrigenDato;
            
            // The whole list is serialized into itemJSON as the PagingMemoryProxy data, so its
            // size sets the script's size; the combo runs in local mode and filters on the client
            // without a server call.
            AmbitoGenericList listaAmbitos = AmbitoGenericList.GetAmbitoGenericList(criterioAmbitoGenerico);

            jsiDataItem resultado = new jsiDataItem();

            resultado.Nombre = String.Format("cbb{0}", name);

            // Produces a script array of six serialized strings used as the XTemplate html;
            // {Nombre} stays a template placeholder filled per record, and the last item is an
            // empty string.
            string templateHTML = string.Format(
                    "[{0},{1}, {2}, {3}, {4}, {5}]",
                    Ext.Net.JSON.Serialize("<tpl for=\".\">"),
                    Ext.Net.JSON.Serialize("<div class=\"list-item\">"),
                    Ext.Net.JSON.Serialize("{Nombre}"),
                    Ext.Net.JSON.Serialize("</div>"),
                    Ext.Net.JSON.Serialize("</tpl>"),
                    Ext.Net.JSON.Serialize("")
                );
                          
            // Doubled braces are literal braces in String.Format. With name "Sede" the script
            // creates id cbbSede, hidden field cbbSede_Value, and assigns this.tplSede and
            // this.stoSede, so each name must be unique on the page to keep these distinct.
            resultado.itemJSON = string.Format(
                @"
            {{
	            id: ""cbb{0}"",
	            xtype: ""combo"",
	            fieldLabel: {1},
                allowBlank: false,
                indicatorText: {2},
                anchor: ""80%"",
	            emptyText: {3},
	            selectOnFocus: true,
	            displayField: ""Nombre"",
                hiddenName: ""cbb{0}_Value"",
	            itemSelector: ""div.list-item"",
	            mode: ""local"",
	            queryDelay: 10,
	            
                tpl: this.tpl{0}=new Ext.net.XTemplate({{
                    proxyId: ""tpl{0}"",
                    html: {6}
                }}),
                triggerAction: ""all"", /*Relanjo si no incluyes esto*/
                valueField: ""Id"",
	            store: this.sto{0}=new Ext.ux.data.PagingStore({{
							            proxyId: ""sto{0}"",
							            autoLoad: true,
							            reader: new Ext.data.JsonReader({{
							            fields: [
                                                {{name: ""Id""}},
                                                {{name: ""Codigo""}},
                                                {{name: ""Nombre""}}],
							            idProperty: ""Id""
							            }}),
							            directEventConfig: {{}},
							            proxy: new Ext.data.PagingMemoryProxy({7}, false)
	            }}),
	            submitValue: true,
	            listeners: {{
		            select: {{
		                fn: function(item,record,index){{
                            /*
                            *@data. Object o data del record [record.data]
                            *@ambitoId: Identificador de ambito
                            *@store: Variable de Datos
                            */ 
                            SetValue_Combo_Simple(record.data, {4}, {5});
                            return true;
                        }}
		            }}
	            }}
            }}",
                name,
                Ext.Net.JSON.Serialize(ambito.Nombre),
                Ext.Net.JSON.Serialize(ambito.TipoDatoCodigo),
                Ext.Net.JSON.Serialize(Textos.SeleccioneItems),
                ambito.Id,
                storeIDDataVariables,
                templateHTML,
                Ext.Net.JSON.Serialize(listaAmbitos)
                );

            return resultado;
        }
    }
}
