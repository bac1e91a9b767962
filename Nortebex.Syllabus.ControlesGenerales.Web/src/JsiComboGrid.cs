/*
 * Builds the client-side definition of a dropdown whose popup is a checkbox grid of one scope's
 * generic values, and returns it as a jsiDataItem holding a name and a JavaScript object literal.
 * The values are loaded by the scope's data origin and serialized into the literal together with
 * the values already chosen for that scope's business variable. Every client component is named by
 * a prefix plus the given name, so two calls with the same name produce colliding ids. The grid's
 * selection events and syncValue call SetValue_Combo_Grid and syncValue_Combo_Grid with the scope
 * Id and storeIDDataVariables.
 */
using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class JsiComboGrid
    {
        /// <summary>
        /// ambito supplies the data origin, label (Nombre), indicator text (TipoDatoCodigo), Id and
        /// VariableNegocioId. storeIDDataVariables and ambito.Id are written into the script
        /// unquoted, so each must already be a valid JavaScript expression. A null ambitosEdicion
        /// leaves nothing preselected.
        /// </summary>
        public static jsiDataItem Get(string name, 
            ServicioActividadAmbitoInfo ambito, 
            string storeIDDataVariables, 
            List<CalendarioActividadAmbito> ambitosEdicion = null)
        {
            // The only filter is the scope's data origin, so every generic value of that origin is
            // listed.
            AmbitoGenericoCriterio criteria = AmbitoGenericoCriterio.New();
            criteria.OrigenDato = ambito.OrigenDato;

            // The whole list is embedded in the page and paged in the browser by
            // PagingMemoryProxy, so a long list makes the page larger rather than causing server
            // calls while paging.
            AmbitoGenericList ambitos = AmbitoGenericList.GetAmbitoGenericList(criteria);

            List<dynamic> selectedData = new List<dynamic>();
            if (ambitosEdicion != null)
            {
                // Only edit entries for this scope's business variable count. Duplicates are kept
                // and become repeated Ids.
                foreach (var item in ambitosEdicion.Where(whr=> whr.VariableNegocioId == ambito.VariableNegocioId).ToList())
                {                    
                    // Each entry becomes an object with a single string Id, matching the store's
                    // Id field. For example, values 5 and 7 serialize to [{"Id":"5"},{"Id":"7"}]
                    // for the selection model's selectedData.
                    selectedData.Add(new { Id = item.Valor.ToString() });
                }
            }
            
            // Doubled braces in the format string emit literal JavaScript braces; {0} to {9} are
            // the arguments below. Text arguments go through JSON.Serialize, so they arrive quoted
            // and escaped, and a label containing quotes cannot break the literal. For name "Sede"
            // the ids become ddfSede, pnlSede, stoSede, gdpSede, csmSede, clmSede and btnSedeOk.
            // The close button only collapses ddfSede.
            return new jsiDataItem
            {
                Nombre = string.Format("ddf{0}", name),
                itemJSON = string.Format(
                    
                    @"{{
                            id: ""ddf{0}"",
                            xtype: ""netdropdown"",
                            allowBlank: false,
                            editable: false,
                            fieldLabel: {1},                            
                            indicatorText: {2},
                            anchor: ""80%"",
                            mode: ""valuetext"",                            
                            component: {{
	                            id: ""pnl{0}"",
	                            xtype: ""panel"",
	                            width: 300,
	                            items: {{
	                            store: this.sto{0}=new Ext.ux.data.PagingStore({{
		                            proxyId: ""sto{0}"",
		                            autoLoad: true,
		                            reader: new Ext.data.JsonReader({{
			                            fields: [
				                            {{
					                            name: ""Id""
				                            }},{{
					                            name: ""Codigo""
				                            }},{{
					                            name: ""Nombre""
				                            }}
			                            ],
			                            idIndex: 0
		                            }}),
		                            directEventConfig: {{}},
		                            proxy: new Ext.data.PagingMemoryProxy({6}, false)
	                            }}),
	                            id: ""gdp{0}"",
	                            xtype: ""netgrid"",
	                            height: 200,
	                            border: false,
	                            buttonAlign: ""center"",
	                            buttons: [
		                            {{
			                            id: ""btn{0}Ok"",
			                            xtype: ""button"",
			                            text: {3},
			                            listeners: {{
				                            click: {{
					                            fn: function(item,e){{
						                            ddf{0}.collapse();
					                            }}
				                            }}
			                            }}
		                            }}
	                            ],
	                            enableColumnHide: false,
	                            sm: this.csm{0} = new Ext.grid.CheckboxSelectionModel({{
		                            proxyId: ""csm{0}"",
                                    selectedData:{9},
		                            listeners: {{
			                            selectionchange: {{
				                            fn: function(item){{
                                               /*@control. Control
                                                *@grid. Grid de Datos
                                                *@ambitoId: Identificador de ambito
                                                *@store: Variable de Datos
                                                *@checkall: indica si chequea todo
                                                */ 
                                                if (gdp{0}!=undefined)
					                            SetValue_Combo_Grid(ddf{0}, gdp{0} , {4}, {5}, 'selectionchange');
				                            }}
			                            }},
                                        beforecheckallclick: {{
				                            fn: function(item,checked){{
                                               /*@control. Control
                                                *@grid. Grid de Datos
                                                *@ambitoId: Identificador de ambito
                                                *@store: Variable de Datos
                                                *@checkall: indica si chequea todo
                                                */ 
                                                if (gdp{0}!=undefined)
					                            SetValue_Combo_Grid(ddf{0}, gdp{0} , {4}, {5}, 'beforecheckallclick');
				                            }}
			                            }},
                                        aftercheckallclick: {{
				                            fn: function(item,checked){{
                                               /*@control. Control
                                                *@grid. Grid de Datos
                                                *@ambitoId: Identificador de ambito
                                                *@store: Variable de Datos
                                                *@checkall: indica si chequea todo
                                                */ 
                                                if (gdp{0}!=undefined)
					                            SetValue_Combo_Grid(ddf{0}, gdp{0} , {4}, {5}, 'aftercheckallclick');
				                            }}
			                            }}
		                            }}
	                            }}),
	                            stripeRows: true,
	                            trackMouseOver: true,
	                            selectionSavingBuffer: 10,
	                            selectionMemory: false,
	                            cm: this.clm{0}=new Ext.grid.ColumnModel({{
	                            proxyId: ""clm{0}"",
	                            columns: [
		                            csm{0},
		                            {{
			                            dataIndex: ""Codigo"",
			                            header: {7}
		                            }},{{
			                            dataIndex: ""Nombre"",
			                            header: {8},
			                            id: ""Nombre"",
			                            width: 300
		                            }}
	                            ] 
	                            }}),
	                            }},
	                            layout: ""fit"",
	                            frame: true
                            }},
                            syncValue: function(value,text){{
                               /*@control. Control
                                *@value. Valor de Control
                                *@grid. Grid de Datos
                                *@ambitoId: Identificador de ambito
                                *@store: Variable de Datos
                                */
                                syncValue_Combo_Grid(ddf{0},value, gdp{0}, {4}, {5});}}
                            }}",

                    name,
                    Ext.Net.JSON.Serialize(ambito.Nombre),
                    Ext.Net.JSON.Serialize(ambito.TipoDatoCodigo),
                    Ext.Net.JSON.Serialize(Textos.Cerrar),
                    ambito.Id,
                    storeIDDataVariables,
                    Ext.Net.JSON.Serialize(ambitos),
                    Ext.Net.JSON.Serialize(Textos.Codigo),
                    Ext.Net.JSON.Serialize(Textos.Nombre),
                    Ext.Net.JSON.Serialize(selectedData)
                )
            };
        }
    }
}
