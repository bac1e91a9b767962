// Stand-in for Ext.NET 1.x: grid panel, columns, selection models and row editor, written from the
// project's callers. The grid renders its store's records as an HTML table with its visible columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;

namespace Ext.Net
{
    /// <summary>
    /// Builds the grid panel on the server as a plain HTML table. RenderContenido takes the columns
    /// not marked Hidden and finds the store named by StoreID. It writes a header row of column
    /// headers and then one body row per store record, with each cell filled by that column's
    /// RenderCelda override: plain text, true or false text, a checkbox, or command buttons. Row
    /// editor, view and selection model settings are not written into the table, whereas Ext.NET
    /// sends the grid to the browser as an Ext JS configuration and the client draws it.
    /// </summary>
    public class Renderer : StateManagedItem
    {
        public Renderer()
        {
        }

        public string Fn { get; set; }
        public string Handler { get; set; }
    }

    public abstract class ColumnBase : StateManagedItem
    {
        private EditorCollection _editor;

        protected ColumnBase()
        {
            Hideable = true;
            Resizable = true;
            Sortable = true;
            Header = "";
            Renderer = new Renderer();
        }

        public Alignment Align { get; set; }
        public bool Fixed { get; set; }
        public bool Hidden { get; set; }
        public bool Hideable { get; set; }
        public bool Locked { get; set; }
        public bool MenuDisabled { get; set; }
        public bool Resizable { get; set; }
        public bool Sortable { get; set; }
        public Renderer Renderer { get; set; }
        public string ColumnID { get; set; }
        public string DataIndex { get; set; }
        public string Header { get; set; }
        public System.Web.UI.WebControls.Unit Width { get; set; }

        public EditorCollection Editor
        {
            get { return _editor ?? (_editor = new EditorCollection()); }
        }

        /// <summary>
        /// Contenido de la celda para un registro.
        /// </summary>
        internal virtual void RenderCelda(HtmlTextWriter writer, Dictionary<string, object> registro)
        {
            object valor;
            if (DataIndex != null && registro.TryGetValue(DataIndex, out valor) && valor != null)
            {
                writer.WriteEncodedText(Convert.ToString(valor, CultureInfo.CurrentCulture));
            }
        }
    }

    public class Column : ColumnBase
    {
        public Column()
        {
        }
    }

    public class BooleanColumn : Column
    {
        public BooleanColumn()
        {
            TrueText = "true";
            FalseText = "false";
        }

        public string FalseText { get; set; }
        public string TrueText { get; set; }

        internal override void RenderCelda(HtmlTextWriter writer, Dictionary<string, object> registro)
        {
            object valor;
            if (DataIndex != null && registro.TryGetValue(DataIndex, out valor) && valor is bool)
            {
                writer.WriteEncodedText((bool)valor ? TrueText : FalseText);
            }
        }
    }

    public class CheckColumn : ColumnBase
    {
        public CheckColumn()
        {
        }

        public bool Editable { get; set; }
        public bool SingleSelect { get; set; }

        /// <summary>
        /// Always writes a disabled checkbox and ignores Editable and SingleSelect, whereas in
        /// Ext.NET an editable CheckColumn lets the user toggle the value in the browser.
        /// </summary>
        internal override void RenderCelda(HtmlTextWriter writer, Dictionary<string, object> registro)
        {
            object valor;
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (DataIndex != null && registro.TryGetValue(DataIndex, out valor) && valor is bool && (bool)valor)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }

    public class SimpleToolTip : StateManagedItem
    {
        public string Text { get; set; }
    }

    public class MenuCommand : StateManagedItem
    {
        public MenuCommand()
        {
        }

        public bool Disabled { get; set; }
        public Icon Icon { get; set; }
        public string CommandName { get; set; }
        public string Text { get; set; }
    }

    public class MenuCommandCollection : StateManagedCollection<MenuCommand>
    {
    }

    public class CommandMenu : StateManagedItem
    {
        private MenuCommandCollection _items;

        public MenuCommandCollection Items
        {
            get { return _items ?? (_items = new MenuCommandCollection()); }
        }
    }

    public abstract class GridCommandBase : StateManagedItem
    {
    }

    public class GridCommand : GridCommandBase
    {
        private CommandMenu _menu;
        private SimpleToolTip _toolTip;

        public GridCommand()
        {
        }

        public bool Disabled { get; set; }
        public Icon Icon { get; set; }
        public string CommandName { get; set; }

        public CommandMenu Menu
        {
            get { return _menu ?? (_menu = new CommandMenu()); }
        }

        public SimpleToolTip ToolTip
        {
            get { return _toolTip ?? (_toolTip = new SimpleToolTip()); }
        }
    }

    public class GridCommandCollection : StateManagedCollection<GridCommand>
    {
    }

    /// <summary>
    /// Columna de comandos: un botón por comando (data-command con su nombre).
    /// </summary>
    public class CommandColumn : ColumnBase
    {
        private GridCommandCollection _commands;

        public CommandColumn()
        {
        }

        public GridCommandCollection Commands
        {
            get { return _commands ?? (_commands = new GridCommandCollection()); }
        }

        /// <summary>
        /// Icon and Menu of each command are not rendered in this stub, while Ext.NET shows the
        /// icon on the command button and opens the command's menu on click.
        /// </summary>
        internal override void RenderCelda(HtmlTextWriter writer, Dictionary<string, object> registro)
        {
            foreach (GridCommand comando in Commands)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute("data-command", comando.CommandName ?? "");
                if (comando.Disabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Button);
                writer.WriteEncodedText(comando.ToolTip.Text ?? comando.CommandName ?? "");
                writer.RenderEndTag();
            }
        }
    }

    public class ColumnCollection : StateManagedCollection<ColumnBase>
    {
    }

    public class ColumnModel : LazyObservable
    {
        private ColumnCollection _columns;

        public ColumnCollection Columns
        {
            get { return _columns ?? (_columns = new ColumnCollection()); }
        }
    }

    public class GridView : LazyObservable
    {
        public GridView()
        {
            MarkDirty = true;
        }

        public bool MarkDirty { get; set; }
    }

    public class GridViewCollection : SingleItemCollection<GridView>
    {
    }

    public abstract class AbstractSelectionModel : LazyObservable
    {
    }

    public class RowSelectionModel : AbstractSelectionModel
    {
        private RowSelectionModelListeners _listeners;

        public RowSelectionModel()
        {
        }

        public bool SingleSelect { get; set; }

        public RowSelectionModelListeners Listeners
        {
            get { return _listeners ?? (_listeners = new RowSelectionModelListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }
    }

    public class CheckboxSelectionModel : RowSelectionModel
    {
        public CheckboxSelectionModel()
        {
        }
    }

    public class SelectionModelCollection : SingleItemCollection<AbstractSelectionModel>
    {
    }

    public class RowEditor : Plugin
    {
        private RowEditorListeners _listeners;

        public RowEditor()
        {
            ClicksToEdit = 2;
            ErrorSummary = true;
        }

        public bool ErrorSummary { get; set; }
        public int ClicksToEdit { get; set; }
        public string CancelText { get; set; }
        public string ErrorText { get; set; }
        public string SaveText { get; set; }

        public RowEditorListeners Listeners
        {
            get { return _listeners ?? (_listeners = new RowEditorListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }
    }

    public abstract class GridPanelBase : PanelBase
    {
        private ColumnModel _columnModel;
        private GridViewCollection _view;
        private LoadMask _loadMask;
        private SelectionModelCollection _selectionModel;

        protected GridPanelBase()
        {
            StripeRows = true;
        }

        public bool StripeRows { get; set; }
        public string AutoExpandColumn { get; set; }
        public string StoreID { get; set; }

        public ColumnModel ColumnModel
        {
            get { return _columnModel ?? (_columnModel = new ColumnModel()); }
        }

        public GridViewCollection View
        {
            get { return _view ?? (_view = new GridViewCollection()); }
        }

        public LoadMask LoadMask
        {
            get { return _loadMask ?? (_loadMask = new LoadMask()); }
        }

        public SelectionModelCollection SelectionModel
        {
            get
            {
                if (_selectionModel == null)
                {
                    _selectionModel = new SelectionModelCollection();
                    _selectionModel.AlAgregar = m => Controls.Add(m);
                }
                return _selectionModel;
            }
        }

        /// <summary>
        /// La tabla se arma al renderizar con las columnas vigentes; el cliente se reconfigura
        /// por script.
        /// </summary>
        public void Reconfigure()
        {
            ColaScripts.Agregar("{0}.reconfigure();", new object[] { ClientID });
        }

        internal override string Clase
        {
            get { return "x-grid-panel"; }
        }

        /// <summary>
        /// Tabla: una fila por registro del store de StoreID, una celda por columna visible.
        /// </summary>
        internal override void RenderContenido(HtmlTextWriter writer)
        {
            List<ColumnBase> columnas = ColumnModel.Columns.Where(c => !c.Hidden).ToList();
            Store store = Recorrido.BuscarStore(this, StoreID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, StripeRows ? "x-grid x-grid-striped" : "x-grid");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (ColumnBase columna in columnas)
            {
                if (!string.IsNullOrEmpty(columna.DataIndex))
                {
                    writer.AddAttribute("data-index", columna.DataIndex);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(columna.Header ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            if (store != null)
            {
                foreach (Dictionary<string, object> registro in store.Registros)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (ColumnBase columna in columnas)
                    {
                        if (columna.Align != Alignment.Left)
                        {
                            writer.AddStyleAttribute("text-align", columna.Align.ToString().ToLowerInvariant());
                        }
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        columna.RenderCelda(writer, registro);
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
            RenderCuerpo(writer);
        }
    }

    public class GridPanel : GridPanelBase
    {
        private GridPanelDirectEvents _directEvents;
        private GridPanelListeners _listeners;

        public GridPanel()
        {
        }

        public GridPanelDirectEvents DirectEvents
        {
            get { return _directEvents ?? (_directEvents = new GridPanelDirectEvents()); }
        }

        public GridPanelListeners Listeners
        {
            get { return _listeners ?? (_listeners = new GridPanelListeners()); }
        }

        internal override ComponentListeners EscuchasPropias
        {
            get { return _listeners; }
        }

        internal override ComponentDirectEvents EventosDirectos
        {
            get { return _directEvents; }
        }
    }
}
