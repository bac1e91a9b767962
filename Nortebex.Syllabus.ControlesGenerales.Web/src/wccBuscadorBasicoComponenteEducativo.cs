using System.Collections.Generic;
using System.Web;
using Ext.Net;
using Csla.Server;
using Csla.Data;
using System.Web.UI;
using Csla;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Quick search box for a course component: the user types a code, and a hit fills both the
    /// visible fields and the hidden fields that carry the selection.
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorBasicoComponenteEducativo runat=server></{0}:wccBuscadorBasicoComponenteEducativo>")]
    public class wccBuscadorBasicoComponenteEducativo : wccBuscadorBasicaBase
    {
       
        #region Curso

        #region Controles
        /// <summary>
        /// The hidden fields hold the last confirmed selection, so they keep it apart from whatever
        /// is typed in the code box.
        /// </summary>
        Hidden hddId = new Hidden();
        Hidden hddCoeID = new Hidden();
        Hidden hddCodigo = new Hidden();
        Hidden hddNombre = new Hidden();
        TextField txfCodigo = new TextField();
        TextField txfNombre = new TextField();
        Panel pnlCodigo = new Panel();
        Panel pnlNombre = new Panel(); 
        #endregion

        #region Cliente

        /// <summary>
        /// Only the two panels carry visible fields. The four hidden fields are added straight to
        /// the container so they post back with the form without taking a column.
        /// </summary>
        public override void ClienteCriteriaControles(Ext.Net.Panel contenedor)
        {
            /* @contenedor. Siempre en este espacio se agregarán todos los controles que participaran en la búsqueda basica
                * Ext.Net.Panel
             */

            //Se establece El layout
            contenedor.Layout = "Column";

            //se define el codigo de componente educativo
            txfCodigo.EmptyText = Textos.Codigo;
            // The code box is the only field the user fills in, so it is the one marked required.
            // The name box is disabled and only shows the result.
            txfCodigo.HideLabel = true; //Useful for when it is not desirable to show a label even in the presence of fieldLabel. 
            txfCodigo.AllowBlank = false; //Set false to validate that the value length > 0. (defaults to true)
            txfCodigo.AnchorHorizontal = "95%";
            // PropiedadObjeto ties this field to the criteria property it fills, given as a quoted
            // string.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteEducativoCriteria.Codigo", ParameterMode.Value));

            //se define el nombre de componente educativo
            txfNombre.Disabled = true;
            txfNombre.EmptyText = Textos.Nombre;
            txfNombre.HideLabel = true;
            txfNombre.AnchorHorizontal = "95%";
            txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteEducativoCriteria.Nombre", ParameterMode.Value));

            //PANEL
            pnlCodigo.Layout = "Form";
            pnlCodigo.Height = 30;
            // The code panel has a fixed width of 100 and the name panel takes 0.95 of the
            // remaining width, so the name grows with the container.
            pnlCodigo.Width = 100;
            pnlCodigo.Border = false;
            pnlCodigo.BodyStyle = this.BodyStyle;

            pnlNombre.Layout = "Form";
            pnlNombre.Height = 30;
            pnlNombre.ColumnWidth = 0.95;
            pnlNombre.Border = false;
            pnlNombre.BodyStyle = this.BodyStyle;

            //PANEL AGREGAR CONTROLES
            pnlCodigo.Add(txfCodigo);
            pnlNombre.Add(txfNombre);

            //AGREGAR CONTROLES AL CONTENEDOR
            contenedor.Items.Add(pnlCodigo);
            contenedor.Items.Add(pnlNombre);
            contenedor.Items.Add(hddCodigo);
            contenedor.Items.Add(hddNombre);
            contenedor.Items.Add(hddId);
            contenedor.Items.Add(hddCoeID);                       
        }

        /// <summary>
        /// Only the code is sent as a search parameter. Its name "Codigo" is the key read back in
        /// BotonBuscar_Click and setDataAvanzado.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            /* @extraParams.- En este espacio se agregarán las propiedades de la clase criteria que participaran en la búsqueda
                 */
            extraParams.Add(new BusquedaParametros { Item = txfCodigo, Parametro = "Codigo" });
        }

        /// <summary>
        /// IDs are built from the field names, so renaming a field changes its client ID.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            hddId.ID = setID(UtilidadesGenerales.GetName(() => hddId));
            hddCodigo.ID = setID(UtilidadesGenerales.GetName(() => hddCodigo));
            hddNombre.ID = setID(UtilidadesGenerales.GetName(() => hddNombre));
            hddCoeID.ID = setID(UtilidadesGenerales.GetName(() => hddCoeID));
            txfNombre.ID = setID(UtilidadesGenerales.GetName(() => txfNombre));
            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
            pnlCodigo.ID = setID(UtilidadesGenerales.GetName(() => pnlCodigo));
            pnlNombre.ID = setID(UtilidadesGenerales.GetName(() => pnlNombre));
        }

        /// <summary>
        /// Columnas que retorna, el servicio de consulta de datos
        /// </summary>
        /// <param name="mapeo"></param>
        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            //Los campos que llevan son nombres de propiedades del tipo, que se recibe en la busqueda
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddId });
            // "Codigo" and "Nombre" each map to two controls, so a result from the advanced search
            // fills both the hidden copy and the visible box.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "CoeId", Item = hddCoeID });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = hddCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = hddNombre });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = txfCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = txfNombre });

        }

        #region Inicializacion Secuencial
        protected Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones manejadorValidaciones = new Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones();

        /// <summary>
        /// The click handler is subscribed on every call, so calling this more than once on one
        /// instance subscribes it more than once.
        /// </summary>
        public override void ClienteConfiguracionInicial(Framework.Web.UI.ManejadorValidaciones manejadorValidaciones)
        {
            //se indica a la union entre eventos
            this.EventBuscarClickHandler += new wccBuscadorBasicaBase.BuscarClickHandler(BotonBuscar_Click);

            // A label set by the page is kept. The default text is used only when the label is
            // null or empty.
            this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Textos.ComponenteEducativo : this.FieldLabel;

            //inicializando validaciones
            this.ClassNameValidacion = typeof(ComponenteEducativoCriteria).Name;
            // This uses the handler passed in as a parameter, which hides the field of the same
            // name declared above.
            manejadorValidaciones.GenerarValidaciones(typeof(ComponenteEducativoCriteria));
        }

        /// <summary>
        /// The key "Codigo" must match the Parametro given in ClienteCriteriaParametros. If the key
        /// is missing, the dictionary indexer throws.
        /// </summary>
        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            /*@data.- Las propiedades deben crearse con los nombres CUSTOM del control 
             *  w<ControlPersonalizado Value = "nombreCriteriaPropiedad"
             */
            string codigo = data["Codigo"].ToString();//'cogiendo de lo enviado en ClienteCriteriaParametros
            ComponenteEducativoList consulta = ComponenteEducativoList.Get(codigo);
            // Only the first match is used. An empty list passes null on, which raises a "not
            // found" event.
            ComponenteEducativoInfo itemEncontrado = consulta.Count > 0 ? consulta[0] : null;
            setValue(itemEncontrado);
        }

        public void setValue(int componenteEducativoId)
        {
            ComponenteEducativoSimpleInfo rolEstudiante = ComponenteEducativoSimpleInfo.Get(componenteEducativoId);
            setValue(rolEstudiante);
        }

        public void setValue(ComponenteEducativoSimpleInfo componenteEducativo)
        {
            // The event starts as not found, so a null item still raises it with Encontrado false.
            BusquedaBasicaBaseArgs evento = new BusquedaBasicaBaseArgs { Encontrado = false };

            if (componenteEducativo != null)
            {
                hddId.Text = componenteEducativo.Id.ToString();
                hddCodigo.Text = componenteEducativo.Codigo;
                hddNombre.Text = componenteEducativo.Nombre;
                txfCodigo.Text = componenteEducativo.Codigo;
                txfNombre.Text = componenteEducativo.Nombre;

                // hddCoeID is filled with the same Id as hddId.
                hddCoeID.Text = componenteEducativo.Id.ToString();//codigo de reconocimiento del componente educativo

                evento.Item = componenteEducativo;
                evento.Encontrado = true;
            }

            // The event is raised every time, whether or not an item was found, so listeners can
            // clear their state on a miss.
            OnEventSelectItemDataHandler(this, evento);
        }

        public void setValue(ComponenteEducativoInfo componenteEducativo)
        {
            // The full info item is reloaded as the simple type by its Id. A null input stays null
            // and ends as a "not found" event.
            ComponenteEducativoSimpleInfo info = componenteEducativo != null ? ComponenteEducativoSimpleInfo.Get(componenteEducativo.Id) : null;
            setValue(info);
        }

        public override void BotonBuscar_Click(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            /*@e.- Las propiedades deben crearse con los nombres CUSTOM del control 
                *  w<ControlPersonalizado Value = "nombreCriteriaPropiedad"
                */
            string value = e.ExtraParams["Codigo"];
            // An empty code does nothing: no message, no reset, and eBasica stays as the caller
            // passed it.
            if (!string.IsNullOrEmpty(value))
            {
                ComponenteEducativoSimpleInfo componente = ComponenteEducativoSimpleInfo.Get(value);
                if (componente != null)
                {
                    setValue(componente);
                    eBasica.Encontrado = true;
                    eBasica.Item = componente;
                }
                else
                {
                    // On a miss the user is told and the control is reset, so no earlier selection
                    // is left showing.
                    Ext.Net.X.Js.Call("Sy.showMsgInformativo", Mensajes.ComponenteEducativoNoEncontrado);
                    Reset();
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }

    /// <summary>
    /// Node with text and a list of children. The lowercase name "children" is the property name
    /// the serializer writes.
    /// </summary>
    public class NodeRoot<T>
    {
        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private List<T> _children = new List<T>();
        public List<T> children
        {
            get 
            {
                return _children;
            }
            set 
            { 
                _children = value; 
            }
        }
    }
}
