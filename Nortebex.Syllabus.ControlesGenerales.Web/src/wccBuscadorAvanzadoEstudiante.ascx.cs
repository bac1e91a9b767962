/*
 * Sets up an advanced student search on top of wccBuscadorAvanzadoBase. It lays out four name text
 * boxes in two labelled rows, registers each box as a store parameter, and declares the result
 * grid columns. When the store refreshes, it reads those same parameters back into a
 * PersonaCriterioAvanzado with the role fixed to ESTUDIANTE, then either binds one page of results
 * or shows the broken validation rules. The six control fields are created once per instance and
 * shared by every override. The parameter names registered for the store must match the keys that
 * the refresh handler reads.
 */
using System.Collections.Generic;
using System.Web.UI;
using Csla;
using Ext.Net;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorAvanzadoEstudiante runat=server></{0}:wccBuscadorAvanzadoEstudiante>")]
    public class wccBuscadorAvanzadoEstudiante : wccBuscadorAvanzadoBase
    {
        /// <summary>
        /// These instances are placed in the form, given IDs and registered as store parameters by
        /// separate overrides, so all of those calls refer to the same objects.
        /// </summary>
        private TextField txfPrimerNombre = new TextField();
        private TextField txfSegundoNombre = new TextField();
        private TextField txfPrimerApellido = new TextField();
        private TextField txfSegundoApellido = new TextField();
        private CompositeField cfdApellidos = new CompositeField();
        private CompositeField cfdNombres = new CompositeField();

        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            txfPrimerNombre.EmptyText = Textos.EstudiantePrimerNombreEtiqueta;
            txfPrimerNombre.Width = 200;
            // The PropiedadObjeto custom config names the criteria property this box stands for.
            // ParameterMode.Value writes it to the client as a quoted string literal and not as
            // raw script.
            txfPrimerNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "PersonaCriterioAvanzado.PrimerNombre", ParameterMode.Value));

            txfSegundoNombre.EmptyText = Textos.EstudianteSegundoNombreEtiqueta;
            txfSegundoNombre.Width = 200;
            txfSegundoNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "PersonaCriterioAvanzado.SegundoNombre", ParameterMode.Value));

            txfPrimerApellido.EmptyText = Textos.EstudiantePrimerApellidoEtiqueta;
            txfPrimerApellido.Width = 200;
            txfPrimerApellido.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "PersonaCriterioAvanzado.PrimerApellido", ParameterMode.Value));

            txfSegundoApellido.EmptyText = Textos.EstudianteSegundoApellidoEtiqueta;
            txfSegundoApellido.Width = 200;
            txfSegundoApellido.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "PersonaCriterioAvanzado.SegundoApellido", ParameterMode.Value));

            // Each composite field shows its two boxes side by side under one label, and the boxes
            // have no labels of their own, only empty-text hints.
            cfdNombres.FieldLabel = Textos.EstudianteNombresEtiqueta;
            cfdNombres.AnchorHorizontal = "100%";
            cfdNombres.Items.Add(txfPrimerNombre);
            cfdNombres.Items.Add(txfSegundoNombre);

            cfdApellidos.FieldLabel = Textos.EstudianteApellidosEtiqueta;
            cfdApellidos.AnchorHorizontal = "100%";
            cfdApellidos.Items.Add(txfPrimerApellido);
            cfdApellidos.Items.Add(txfSegundoApellido);

            // The given names row is added before the surnames row, so it appears first in the
            // container.
            contenedor.Items.Add(cfdNombres);
            contenedor.Items.Add(cfdApellidos);
        }

        /// <summary>
        /// Each name given here becomes a key in the refresh event's Parameters.
        /// StoreGrid_RefreshData reads exactly these four strings, so renaming one here without
        /// renaming it there leaves that criterion unread.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new StoreParametros
                {
                    Item = txfPrimerNombre,
                    Parametro = "txfPrimerNombre"
                });
            extraParams.Add(new StoreParametros
                {
                    Item = txfSegundoNombre,
                    Parametro = "txfSegundoNombre"
                });
            extraParams.Add(new StoreParametros
                {
                    Item = txfPrimerApellido,
                    Parametro = "txfPrimerApellido"
                });
            extraParams.Add(new StoreParametros
                {
                    Item = txfSegundoApellido,
                    Parametro = "txfSegundoApellido"
                });
        }

        public override void ClienteDefinicionIds()
        {
            // GetName returns the member name found in the lambda. For the field txfPrimerNombre
            // the expression text is "value(...).txfPrimerNombre", which starts with "value", so
            // the part after the last dot, "txfPrimerNombre", is handed to setID.
            txfPrimerNombre.ID = setID(UtilidadesGenerales.GetName(() => txfPrimerNombre));
            txfSegundoNombre.ID = setID(UtilidadesGenerales.GetName(() => txfSegundoNombre));
            txfPrimerApellido.ID = setID(UtilidadesGenerales.GetName(() => txfPrimerApellido));
            txfSegundoApellido.ID = setID(UtilidadesGenerales.GetName(() => txfSegundoApellido));
            cfdApellidos.ID = setID(UtilidadesGenerales.GetName(() => cfdApellidos));
            cfdNombres.ID = setID(UtilidadesGenerales.GetName(() => cfdNombres));
        }

        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // This hidden column is marked as the row identifier. The other columns only carry
            // display labels.
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "Id",
                    EsPropiedadIdentificador = true,
                    Etiqueta = "Id",
                    EsVisible = false
                });
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "Identificacion",
                    Etiqueta = Textos.EstudianteIdentificadorEtiqueta
                });
            // This column has neither a label nor visibility, unlike the columns around it.
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "TipoIdentificacionId",
                    EsVisible = false
                });
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "PrimerApellido",
                    Etiqueta = Textos.EstudiantePrimerApellidoEtiqueta
                });
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "SegundoApellido",
                    Etiqueta = Textos.EstudianteSegundoApellidoEtiqueta
                });
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "PrimerNombre",
                    Etiqueta = Textos.EstudiantePrimerNombreEtiqueta
                });
            columnas.Add(new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "SegundoNombre",
                    Etiqueta = Textos.EstudianteSegundoNombreEtiqueta
                });
        }

        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // Only an exactly empty string is replaced by the default title. Any other value
            // already set on the control is kept.
            Title = Title == string.Empty ? Titulos.BusquedadeEstudiantes : Title;
            TitleGridResultados = TitleGridResultados == string.Empty ? Titulos.ResultadosBusqueda : TitleGridResultados;
            // The validations are generated from the PersonaCriterioAvanzado type, the same type
            // that StoreGrid_RefreshData validates.
            manejadorValidaciones.GenerarValidaciones(typeof(PersonaCriterioAvanzado));
        }

        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            var BusquedaCriterio = PersonaCriterioAvanzado.Nuevo();
            BusquedaCriterio.NombreCampoOrdenamiento = e.Sort;
            // e.Dir is an enum, so ToString gives its member name as the sort direction.
            BusquedaCriterio.DireccionOrdenamiento = e.Dir.ToString();
            // The role code is fixed here, which limits every search from this control to people
            // with the student role, whatever the user enters.
            BusquedaCriterio.CodigoRolPersona = "ESTUDIANTE";
            // Each value is read under the parameter name that ClienteCriteriaParametros
            // registered for its text box.
            BusquedaCriterio.PrimerNombre = e.Parameters["txfPrimerNombre"];
            BusquedaCriterio.SegundoNombre = e.Parameters["txfSegundoNombre"];
            BusquedaCriterio.PrimerApellido = e.Parameters["txfPrimerApellido"];
            BusquedaCriterio.SegundoApellido = e.Parameters["txfSegundoApellido"];

            // The paged query runs only when the criteria pass their business rules. Otherwise the
            // grid is not rebound, and e.Total is not set.
            if (BusquedaCriterio.IsValid)
            {
                // e.Start and e.Limit pass the grid's paging window through to the query. e.Total
                // receives the full match count, not the size of this page, so the pager can
                // compute the number of pages.
                var BusquedaPersonaList = EstudianteList.GetEstudianteList(BusquedaCriterio, e.Start, e.Limit);
                e.Total = BusquedaPersonaList.TotalResultSetCount;
                DataSource = BusquedaPersonaList;
                DataBind();

                // With zero matches the grid is still bound to the empty list before the
                // informative message is shown.
                if (BusquedaPersonaList.TotalResultSetCount == 0)
                {
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
                }
            }
            else
            {
                // The broken rules of the criteria object are shown in an OK-only warning box.
                Util.MostrarMensajeValidacion(
                    BusquedaCriterio.BrokenRulesCollection,
                    Mensajes.Alerta,
                    Mensajes.DatosIncompletos,
                    MessageBox.Button.OK,
                    MessageBox.Icon.WARNING
                    );
            }
        }

    }
}
