/*
 * Builds a basic search control for recognition academic programs. The base class calls the
 * Cliente overrides to lay out an editable code field, a disabled name field and hidden id fields,
 * assign their IDs, register Codigo as the search parameter and map result properties onto the
 * controls. ClienteConfiguracionInicial hooks BotonBuscar_Click to the search event. That handler
 * queries by the typed code and either fills the fields through setValue or resets them and shows
 * a message. The setValue overloads fill the same fields from an id or an info object and raise
 * the select-item event on every call.
 */
using System;
using System.Linq;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.ControlesGenerales.Web;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Framework.Web.UI;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorProgramaAcademicoReconocimientoBasico runat=server></{0}:wccBuscadorProgramaAcademicoReconocimientoBasico>")]

    /// <summary>
    /// Buscador basico de programas academicos de reconocimiento cuya busqueda es por codigo
    /// </summary>
    public class wccBuscadorProgramaAcademicoReconocimientoBasico : wccBuscadorBasicaBase
    {
        #region CONTROLES
        /// <summary>
        /// Keep Id, ModalidadId and NivelAcademicoId of the loaded program as text; they are listed
        /// in the column mapping alongside the visible fields.
        /// </summary>
        Hidden hddIdentificador = new Hidden();
        Hidden hddModalidadId = new Hidden();
        Hidden hddNivelAcademicoId = new Hidden();

        /// <summary>
        /// txfCodigo is the only input and the source of the Codigo search parameter;
        /// txfProgramaAcademico only displays the name.
        /// </summary>
        TextField txfCodigo = new TextField();
        TextField txfProgramaAcademico = new TextField();

        Panel pnlCodigo = new Panel();
        Panel pnlNombre = new Panel();
        #endregion


        /// <summary>
        /// Inserta el programa academico en el control
        /// </summary>
        /// <param name="ProgramaAcademicoId">Identificador del programa academico a insertar en el 
        /// control</param>
        public void setValue(int ProgramaAcademicoId)
        {
            //1. Crear el criterio
            ProgramaAcademicoReconocimientoIdCodCriteria criterio = ProgramaAcademicoReconocimientoIdCodCriteria.NewProgramaAcademicoReconocimientoIdCodCriteriaPag();
            criterio.ProgramaAcademicoId = ProgramaAcademicoId;

            //2. Buscar programa academico
            ProgramaAcademicoReconocimientoList lst = ProgramaAcademicoReconocimientoList.GetProgramaAcademicoReconocimientoList(criterio);
            // Only the first row is used; an empty list passes null on, which the overload reports
            // as not found.
            ProgramaAcademicoReconocimientoInfo info = lst.Count > 0 ? lst.First() : null;

            //3. Llamar a la sobrecarga
            setValue(info);
        }
        
        /// <summary>
        /// Inserta en el control el programa academico que se esta buscando
        /// cuyo identificador es pasado como argumento
        /// </summary>
        /// <param name="ProgramaAcademicoId">Identificador del programa academico a insertar en el 
        /// control</param>
        public void setValueProgramaId(int ProgramaAcademicoId)
        {
            //1. Buscar programa academico
            ProgramaAcademicoReconocimientoList lst = ProgramaAcademicoReconocimientoList.Get(ProgramaAcademicoId);
            // Looks the program up through Get with the bare id rather than a criterion object; an
            // empty list again yields null.
            ProgramaAcademicoReconocimientoInfo info = lst.Count > 0 ? lst.First() : null;

            //2. Llamar a la sobrecarga
            setValue(info);
        }

        /// <summary>
        /// Inserta en el control el programa academico
        /// pasado como argumento
        /// </summary>
        /// <param name="programaAcademico">Programa academico a insertar en el 
        /// control</param>
        public void setValue(ProgramaAcademicoReconocimientoInfo programaAcademico)
        {
            BusquedaBasicaBaseArgs e = new BusquedaBasicaBaseArgs();
            // Starts false so that null input or an Id of zero or less still raises the event as
            // not found, leaving the fields as they were.
            e.Encontrado = false;

            if (programaAcademico != null)
            {
                if (programaAcademico.Id > 0)
                {
                    // Numeric ids are stored as text, so Id 42 becomes "42" in the hidden field.
                    hddIdentificador.Text = programaAcademico.Id.ToString();
                    txfCodigo.Text = programaAcademico.Codigo;
                    txfProgramaAcademico.Text = programaAcademico.Nombre;
                    hddModalidadId.Text = programaAcademico.ModalidadId.ToString();
                    hddNivelAcademicoId.Text = programaAcademico.NivelAcademicoId.ToString();
                    e.Item = programaAcademico;
                    e.Encontrado = true;
                }
            }

            // Raised whether or not a program was found, so listeners always learn the outcome
            // through e.Encontrado.
            OnEventSelectItemDataHandler(this, e);
        }

        #region OVERRIDES

        public override void ClienteCriteriaControles(Panel contenedor)
        {
            // In the column layout pnlCodigo keeps a fixed 110 px width and pnlNombre takes
            // ColumnWidth .99 of the rest.
            contenedor.Layout = "Column";

            txfCodigo.EmptyText = Textos.Codigo;
            txfCodigo.HideLabel = true;
            // Makes the code required on the client.
            txfCodigo.AllowBlank = false;
            // Reads ClassNameValidacion as it stands now, giving for example
            // ProgramaAcademicoReconocimientoIdCodCriteria.Codigo once ClienteConfiguracionInicial
            // has set it.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, "Codigo"), ParameterMode.Value));

            // Disabled because the name is only ever filled by setValue, never typed.
            txfProgramaAcademico.Disabled = true;
            txfProgramaAcademico.EmptyText = Textos.Nombre;
            txfProgramaAcademico.HideLabel = true;

            pnlCodigo.Layout = "Form";
            pnlCodigo.Height = 30;
            pnlCodigo.Width = 110;

            pnlCodigo.Border = false;
            pnlCodigo.BodyStyle = this.BodyStyle;

            // Each field fills 95% of its panel's width.
            txfCodigo.AnchorHorizontal = "95%";


            pnlNombre.Layout = "Form";
            pnlNombre.ColumnWidth = .99;

            pnlNombre.Border = false;
            pnlNombre.BodyStyle = this.BodyStyle;

            txfProgramaAcademico.AnchorHorizontal = "95%";





            pnlCodigo.Add(txfCodigo);

            pnlNombre.Add(txfProgramaAcademico);



            contenedor.Items.Add(pnlCodigo);
            contenedor.Items.Add(pnlNombre);
            contenedor.Items.Add(hddIdentificador);
            contenedor.Items.Add(hddModalidadId);
            contenedor.Items.Add(hddNivelAcademicoId);
        }

        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {

            // The key Codigo must match the name BotonBuscar_Click reads from e.ExtraParams.
            extraParams.Add(new BusquedaParametros() { Item = txfCodigo, Parametro = "Codigo" });
        }

        public override void ClienteDefinicionIds()
        {
            // Each ID is built by passing the field's own variable name, taken from the lambda by
            // GetName, through setID.
            hddIdentificador.ID = setID((UtilidadesGenerales.GetName(() => hddIdentificador)));
            hddModalidadId.ID = setID((UtilidadesGenerales.GetName(() => hddModalidadId)));
            hddNivelAcademicoId.ID = setID((UtilidadesGenerales.GetName(() => hddNivelAcademicoId)));
            txfCodigo.ID = setID((UtilidadesGenerales.GetName(() => txfCodigo)));
            txfProgramaAcademico.ID = setID((UtilidadesGenerales.GetName(() => txfProgramaAcademico)));
            pnlCodigo.ID = setID((UtilidadesGenerales.GetName(() => pnlCodigo)));
            pnlNombre.ID = setID((UtilidadesGenerales.GetName(() => pnlNombre)));
        }

        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {

            // These names must match ProgramaAcademicoReconocimientoInfo properties; with no
            // Mapping set, Mapping returns them, and the default setValue and getValue() methods
            // apply.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddIdentificador });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "ModalidadId", Item = hddModalidadId });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "NivelAcademicoId", Item = hddNivelAcademicoId });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = txfCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = txfProgramaAcademico });

        }

        public override void ClienteConfiguracionInicial(Framework.Web.UI.ManejadorValidaciones manejadorValidaciones)
        {
            // A label already set by the page is kept; only an empty one gets the resource text.
            FieldLabel = string.IsNullOrEmpty(FieldLabel) ? Textos.ProgramaAcademico : FieldLabel;
            LabelWidth = 120;

            // This class name is the prefix used in the PropiedadObjeto config and for the
            // validations generated below.
            ClassNameValidacion = typeof(ProgramaAcademicoReconocimientoIdCodCriteria).Name;

            //asignacion de los eventos de busqueda y limpieza
            EventBuscarClickHandler += new wccBuscadorBasicaBase.BuscarClickHandler(BotonBuscar_Click);

            //Agregar validaciones
            manejadorValidaciones.GenerarValidaciones(typeof(ProgramaAcademicoReconocimientoIdCodCriteria), ClassNameValidacion);
        }

        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            // Reloads the control from the id through the criterion query in setValue(int).
            setValue(Convert.ToInt32(id));
        }

        public override void BotonBuscar_Click(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            //1. Crear el criterio
            ProgramaAcademicoReconocimientoIdCodCriteria criterio = ProgramaAcademicoReconocimientoIdCodCriteria.NewProgramaAcademicoReconocimientoIdCodCriteriaPag();
            // Carries the txfCodigo value registered in ClienteCriteriaParametros.
            criterio.Codigo = e.ExtraParams["Codigo"].ToString();

            //2. Verificar que el criterio sea valido
            if (criterio.IsValid)
            {
                //3. Busacar programa academico
                ProgramaAcademicoReconocimientoList lst = ProgramaAcademicoReconocimientoList.GetProgramaAcademicoReconocimientoList(criterio);
                // Only the first match counts, as in setValue(int).
                ProgramaAcademicoReconocimientoInfo info = lst.Count > 0 ? lst.First() : null;

                //3.1 Si encontro resultados
                if (info != null)
                {
                    // A row with Id zero or less is treated as not found.
                    if (info.Id > 0)
                    {
                        // setValue fills the fields and raises the select event; eBasica is also
                        // marked so the handler's caller sees the found item.
                        setValue(info);
                        eBasica.Encontrado = true;
                        eBasica.Item = info;

                        // Returning here skips the reset and the not-found message below.
                        return;
                    }
                }

                //3.2 Sino encontro resultados
                Reset();
                // Reached when the list is empty or the first row has Id zero or less: the
                // inherited Reset clears the control, then a client-side info message is shown.
                Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
            }
            else
            {
                // An invalid criterion only shows its broken rules as an alert and leaves the
                // fields untouched.
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", criterio.BrokenRulesCollection.ToString());
            }
        }
        #endregion
    }
}
