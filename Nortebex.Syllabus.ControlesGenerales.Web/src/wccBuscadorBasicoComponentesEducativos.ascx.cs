/*
 * Provides a basic lookup for educational components. The user types a code into a required text
 * field, and a disabled name field plus four hidden fields show the match. The Cliente overrides
 * lay out the controls, give each one its id, and map result property names onto the fields. They
 * also send the typed code as the search parameter and subscribe BotonBuscar_Click to the search
 * event. A search fetches the component list for the code and hands its first entry to setValue,
 * which fills the fields and raises the select-item event. setDataAvanzado runs the same lookup
 * but prefers the entry whose id matches.
 */
using Ext.Net;
using System.Collections.Generic;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Recursos.Web;


namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [System.Web.UI.ToolboxData("<{0}:wccBuscadorBasicoComponentesEducativos runat=server></{0}:wccBuscadorBasicoComponentesEducativos>")]
    public class wccBuscadorBasicoComponentesEducativos : wccBuscadorBasicaBase
    {
        protected Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones manejadorValidaciones = new Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones();

        //InformacionParaLaBusqueda
        Ext.Net.Hidden hddId = new Ext.Net.Hidden();
        Ext.Net.Hidden hddCoeID = new Ext.Net.Hidden();
        Ext.Net.Hidden hddCodigo = new Ext.Net.Hidden();
        Ext.Net.Hidden hddNombre = new Ext.Net.Hidden();

        //apartadoBusqueda
        Ext.Net.TextField txfCodigo = new Ext.Net.TextField();
        Ext.Net.TextField txfNombre = new Ext.Net.TextField();

        Ext.Net.Panel pnlCodigo = new Ext.Net.Panel();
        Ext.Net.Panel pnlNombre = new Ext.Net.Panel();



        #region cliente

        /// <summary>
        /// The code panel has a fixed width of 100 px. In an Ext column layout, fixed-width columns
        /// are sized first, and the name panel's ColumnWidth of 0.95 gives it 95% of the width left
        /// over. Each text field sits in its own form-layout panel with its label hidden, so only
        /// the empty text shows what to type.
        /// </summary>
        public override void ClienteCriteriaControles(Panel contenedor)
        {
            contenedor.Layout = "Column";
            txfCodigo.EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.Codigo;
            this.txfCodigo.HideLabel = true;
            this.txfNombre.AnchorHorizontal = "96%";
            // The value names the Codigo property of CoeReconocimientoCriteria. That is the same
            // class whose name ClienteConfiguracionInicial stores in ClassNameValidacion and whose
            // validations it generates.
            this.txfCodigo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", "CoeReconocimientoCriteria.Codigo", ParameterMode.Value));
            
            // The name field cannot be edited by the user; setValue is what fills it.
            this.txfNombre.Disabled = true;
            txfNombre.EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.Nombre;
            this.txfNombre.HideLabel = true;
            this.txfCodigo.AnchorHorizontal = "95%";
            // This marks a blank code as invalid on the client.
            this.txfCodigo.AllowBlank = false;

            pnlCodigo.Layout = "Form";
            pnlCodigo.Height = 30;
            pnlCodigo.Width = 100;
            pnlCodigo.Border = false;
            pnlCodigo.BodyStyle = this.BodyStyle;
            

            pnlNombre.Layout = "Form";
            pnlNombre.Height = 30;
            pnlNombre.ColumnWidth = 0.95;
            pnlNombre.Border = false;
            pnlNombre.BodyStyle = this.BodyStyle;

            


            pnlCodigo.Add(this.txfCodigo);
            pnlNombre.Add(this.txfNombre);


            //contenedor
            contenedor.Items.Add(pnlCodigo);
            contenedor.Items.Add(pnlNombre);

            contenedor.Items.Add(hddCodigo);
            contenedor.Items.Add(hddNombre);
            contenedor.Items.Add(hddId);
            contenedor.Items.Add(hddCoeID);
        }

        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // The code field's value is sent under the key "Codigo", which is the key
            // BotonBuscar_Click reads from e.ExtraParams.
            extraParams.Add(new BusquedaParametros { Item = this.txfCodigo, Parametro = "Codigo" });
        }

        public override void ClienteDefinicionIds()
        {
            // Each id is derived through setID from the field given in the lambda. This list
            // covers the eight controls that ClienteCriteriaControles builds: four hidden fields,
            // two text fields and two panels.
            hddId.ID = setID(UtilidadesGenerales.GetName(() => hddId));
            hddCodigo.ID = setID(UtilidadesGenerales.GetName(() => hddCodigo));
            hddNombre.ID = setID(UtilidadesGenerales.GetName(() => hddNombre));
            hddCoeID.ID = setID(UtilidadesGenerales.GetName(() => hddCoeID));
            txfNombre.ID = setID(UtilidadesGenerales.GetName(() => txfNombre));
            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));

            //paneles
            pnlCodigo.ID = setID(UtilidadesGenerales.GetName(() => pnlCodigo));
            pnlNombre.ID = setID(UtilidadesGenerales.GetName(() => pnlNombre));

        }

        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            //datos ocultos
          
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddId });
            // Both Id and CoeId go to hidden fields, and setValue writes the same component id
            // into each of them.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "CoeId", Item = hddCoeID });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = hddCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = hddNombre });
            //busquedaParametro
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = txfCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = txfNombre });


        }

        public override void ClienteConfiguracionInicial(Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones manejadorValidaciones)
        {
            // The handler subscribed here is what runs BotonBuscar_Click when a search is
            // triggered.
            this.EventBuscarClickHandler += new BuscarClickHandler(BotonBuscar_Click);

            // A FieldLabel that is already set is kept. The resource text is used only when the
            // label is null or empty.
            this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Textos.ComponenteEducativo : this.FieldLabel;
            this.ClassNameValidacion = typeof(CoeReconocimientoCriteria).Name;
            // Generates validations from the rules of CoeReconocimientoCriteria. This uses the
            // method's parameter, not the field of the same name.
            manejadorValidaciones.GenerarValidaciones(typeof(Nortebex.Syllabus.ModuloComponenteEducativo.BL.CoeReconocimientoCriteria));
        }
        /// <summary>
        /// Searches again by the code in data and takes the component with the given id. A missing
        /// "Codigo" key throws, and when no listed component has that id the first is taken.
        /// </summary>
        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            string codigo = data["Codigo"].ToString();
            ComponenteEducativoList cel = ComponenteEducativoList.Get(codigo);

            // The first entry is the default, or null when the list is empty. For example, with id
            // 7 and components [3, 7], the loop picks the second one; with [3, 5], the first one,
            // id 3, stays.
            ComponenteEducativoInfo componenteEducativo = cel.Count > 0 ? cel[0] : null;
            for (int i = 0; i < cel.Count; i++)
            {
                if (cel[i].Id == id)
                {
                    componenteEducativo = cel[i];
                    break;
                }
            }
            // Because the variable is typed ComponenteEducativoInfo, this call goes to that
            // overload even when the value is null. In that case the select-item event is raised
            // with Encontrado false.
            this.setValue(componenteEducativo);

        }

        #endregion
        /// <summary>
        /// Loads the simple info for the id and passes whatever Get returns to the overload below.
        /// </summary>
        public void setValue(int componenteEducativoId)
        {
            ComponenteEducativoSimpleInfo componenteEducativo = ComponenteEducativoSimpleInfo.Get(componenteEducativoId);
            this.setValue(componenteEducativo);
        }

        public void setValue(ComponenteEducativoSimpleInfo componenteEducativo)
        {
            BusquedaBasicaBaseArgs busquedaBasica = new BusquedaBasicaBaseArgs();
            // Encontrado starts false, so a null component still raises the event and reports "not
            // found".
            busquedaBasica.Encontrado = false;

            // On null, none of the fields are touched, so they keep whatever they showed before.
            if (componenteEducativo != null)
            {
                //Data Item
                this.hddId.Text = componenteEducativo.Id.ToString();
                //envia codigo COE_REC
                this.hddCodigo.Text = componenteEducativo.Codigo;
                this.hddNombre.Text = componenteEducativo.Nombre;
                

                //data Basica Item
                this.txfCodigo.Text = componenteEducativo.Codigo;
                this.txfNombre.Text = componenteEducativo.Nombre;
                this.hddCoeID.Text = componenteEducativo.Id.ToString();

                busquedaBasica.Item = componenteEducativo;
                busquedaBasica.Encontrado = true;
            }

            // This is raised on every call, whether a component was found or not.
            OnEventSelectItemDataHandler(this, busquedaBasica);
        }

        /// <summary>
        /// Does the same as the simple-info overload, but for the full ComponenteEducativoInfo
        /// returned by list lookups.
        /// </summary>
        public void setValue(ComponenteEducativoInfo componenteEducativo)
        {
            BusquedaBasicaBaseArgs busquedaBasica = new BusquedaBasicaBaseArgs();
            busquedaBasica.Encontrado = false;

            if (componenteEducativo != null)
            {
                //Data Item
                this.hddId.Text = componenteEducativo.Id.ToString();
                this.hddCodigo.Text = componenteEducativo.Codigo;
                this.hddNombre.Text = componenteEducativo.Nombre;

                //data Basica Item
                this.txfCodigo.Text = componenteEducativo.Codigo;
                this.txfNombre.Text = componenteEducativo.Nombre;
                //ayudaparaevaluacion
                this.hddCoeID.Text = componenteEducativo.Id.ToString();

                busquedaBasica.Item = componenteEducativo;
                busquedaBasica.Encontrado = true;
            }

            OnEventSelectItemDataHandler(this, busquedaBasica);
        }
		

        public override void BotonBuscar_Click(object sender, Ext.Net.DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {

            string codigo = e.ExtraParams["Codigo"];
            // An empty code does nothing here: the fields, eBasica and the message all stay as
            // they were.
            if (!string.IsNullOrEmpty(codigo))
            {
                ComponenteEducativoList cel = ComponenteEducativoList.Get(codigo);
                // Only the first component returned for the code is used.
                ComponenteEducativoInfo componenteEducativo = cel.Count > 0 ? cel[0] : null;
                if (componenteEducativo != null)
                {
                    this.setValue(componenteEducativo);
                    // setValue has already raised the select-item event. Flagging eBasica as well
                    // also reports the result back to the caller of the search.
                    eBasica.Encontrado = true;
                    eBasica.Item = componenteEducativo;

                }
                else
                {
                    // When no component matches, the fields are cleared and an informative message
                    // is shown through the client-side JavaScript function.
                    this.Reset();
                    ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.ComponenteEducativoNoEncontrado);
                }
            }

        }

        


    }
}
