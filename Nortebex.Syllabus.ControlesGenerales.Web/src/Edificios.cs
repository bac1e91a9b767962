using System;
using System.Globalization;
using Ext.Net;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Página del listado de edificios (Edificios.aspx): la grilla se llena por recargas paginadas
    /// de su store (parámetros tipoSede y nombre) y su comando de fila Visualizar muestra el edificio.
    /// </summary>
    public class Edificios : SyPageList<EdificioList, EdificioInfo, EdificioCriteria>
    {
        protected ComboBox cmbTipoSede;
        private GridCommand _comandoVisualizar;

        /// <summary>
        /// Los controles se crean antes de que se carguen los valores enviados.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            cmbTipoSede = new ComboBox { ID = "cmbTipoSede", FieldLabel = Textos.Sede };
            ControlStoreListado = new Store { ID = "stoEdificios" };
            foreach (string campo in new[] { "Id", "Nombre", "NombreSede", "NumeroEdificio", "NumeroPisos", "NumeroAula", "NombreAdministrador" })
            {
                ControlStoreListado.AddField(new RecordField(campo));
            }
            ControlStoreListado.RefreshData += RefrescarEdificios;

            ControlGridPanelListado = new GridPanel { ID = "grdEdificios", StoreID = "stoEdificios", Title = Textos.Edificio };
            ControlGridPanelListado.ColumnModel.Columns.Add(new Column { DataIndex = "Nombre", Header = Textos.Nombre });
            ControlGridPanelListado.ColumnModel.Columns.Add(new Column { DataIndex = "NombreSede", Header = Textos.Sede });
            ControlGridPanelListado.ColumnModel.Columns.Add(new Column { DataIndex = "NumeroEdificio", Header = Textos.Numero });
            _comandoVisualizar = new GridCommand { CommandName = Formularios.Acciones.Visualizar.ToString() };
            var comandos = new CommandColumn();
            comandos.Commands.Add(_comandoVisualizar);
            ControlGridPanelListado.ColumnModel.Columns.Add(comandos);
            ComponentDirectEvent comando = ControlGridPanelListado.DirectEvents.Command;
            comando.ExtraParams.Add(new Parameter("IdParam", "record.data.Id", ParameterMode.Raw));
            comando.ExtraParams.Add(new Parameter("operacionParam", "command", ParameterMode.Raw));
            comando.Event += RunAction;

            ControlBarraPaginacion = new PagingToolbar { ID = "pgtEdificios", StoreID = "stoEdificios" };
            ControlGridPanelListado.BottomBar.Add(ControlBarraPaginacion);
            Form.Controls.Add(cmbTipoSede);
            Form.Controls.Add(ControlStoreListado);
            Form.Controls.Add(ControlGridPanelListado);
        }

        /// <summary>
        /// La página se lee con el permiso de su nombre; la grilla y su comando según los permisos
        /// sobre la lista y el edificio.
        /// </summary>
        public override void ConfigurarControles()
        {
            CheckPermissions(NombrePagina);
            ManejadorControles.Habilitar(ControlGridPanelListado, typeof(EdificioList));
            ManejadorControles.Habilitar(_comandoVisualizar, ActionRead.Instance, typeof(Edificio));
        }

        public override void ConfigurarPaginacion()
        {
            ControlBarraPaginacion.PageSize = ParametroInfo.GetParametro<int>("TAMAÑO_PAGINA_GRILLA");
        }

        /// <summary>
        /// El tipo de sede es obligatorio en el criterio de búsqueda.
        /// </summary>
        public override void AgregarValidaciones()
        {
            cmbTipoSede.AllowBlank = false;
        }

        /// <summary>
        /// Los tipos de sede por los que se filtra la grilla.
        /// </summary>
        public override void CargarDatosIniciales()
        {
            foreach (ItemInfo tipoSede in TipoSedeLookup.GetTipoSedeLookup())
            {
                cmbTipoSede.Items.Add(new ListItem(tipoSede.Nombre, tipoSede.Id.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Visualizar muestra el nombre, la sede y el número del edificio de la fila.
        /// </summary>
        public override void RunAction(Formularios.Acciones action, int identificadorEntidad, ParameterCollection extraParams)
        {
            if (action != Formularios.Acciones.Visualizar)
            {
                throw new NotSupportedException(action.ToString());
            }
            CheckPermissions(typeof(Edificio).Name);
            Edificio edificio = Edificio.GetEdificio(identificadorEntidad);
            Framework.Web.UI.Util.MostrarMensaje(string.Format("{0} ({1}, {2})", edificio.NombreEdificio, edificio.SedeNombre, edificio.Numero), Textos.Edificio,
                MessageBox.Button.OK, MessageBox.Icon.INFO);
        }

        /// <summary>
        /// Una página de edificios del tipo de sede y con el nombre dados.
        /// </summary>
        private void RefrescarEdificios(object sender, StoreRefreshDataEventArgs e)
        {
            EdificioCriteria criterio = EdificioCriteria.New();
            criterio.TipoSede = Convert.ToInt32(e.Parameters["tipoSede"] ?? "0", CultureInfo.InvariantCulture);
            criterio.Nombre = e.Parameters["nombre"];
            EdificioList edificios = EdificioList.Get(criterio, e.Start, e.Limit);
            e.Total = edificios.TotalResultSetCount;
            ControlStoreListado.DataSource = edificios;
            ControlStoreListado.DataBind();
        }
    }
}
