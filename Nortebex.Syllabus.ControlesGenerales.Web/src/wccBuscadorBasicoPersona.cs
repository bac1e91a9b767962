/*
 * Provides a basic person lookup control: the user picks an identification type, types a number,
 * and the control fills in the full name. The base class drives a fixed set of hooks.
 * ClienteConfiguracionInicial wires the search handler and validation class, ClienteDefinicionIds
 * names the child controls, and ClienteCriteriaControles builds the layout.
 * ClienteCriteriaParametros sends the criteria, and ClienteMappingColumnasControles maps result
 * properties back onto controls. A search posts the two criteria, BotonBuscar_Click loads the
 * person and setValue fills the fields and raises the selection events, or the user's input is
 * restored with an information message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Ext.Net;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Web.UI;

using System.Diagnostics.CodeAnalysis;

using Ext.Net.Utilities;

using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Infrastructure.Logging;
using CommonServiceLocator;

using Nortebex.Syllabus.Nucleo.BL;
using System.Web;
using System.Web.UI;


namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorBasicoPersona runat=server></{0}:wccBuscadorBasicoPersona>")]
    public class wccBuscadorBasicoPersona : wccBuscadorBasicaBase
    {
        /// <summary>
        /// Created once per type through the service locator and shared by every instance; it only
        /// logs the duration of successful searches.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(wccBuscadorBasicoPersona));

        #region [Controles]
        /// <summary>
        /// The hidden fields carry the id and the four name parts on the client, because the
        /// visible name box only shows them joined.
        /// </summary>
        private Hidden hddIdentificador = new Hidden();
        private Hidden hddPrimerApellido = new Hidden();
        private Hidden hddSegundoApellido = new Hidden();
        private Hidden hddPrimerNombre = new Hidden();
        private Hidden hddSegundoNombre = new Hidden();
        private ComboBox cbbIdentificacionTipos = new ComboBox();
        private TextField txfIdentificacion = new TextField();
        private TextField txfNombresPersona = new TextField();
        private Panel pnlIdentificacion = new Panel();
        private Panel pnlIdentificacionCombo = new Panel();
        private Panel pnlIdentificacionTexField = new Panel();
        #endregion


        #region [Propiedades]

        private Roles _rol = Roles.Todos;
        public Roles Rol
        {
            get { return this._rol; }
            set { this._rol = value; }
        }

        private RolesUsuario _rolUsuario = RolesUsuario.Todos;
        public RolesUsuario RolUsuario
        {
            get { return this._rolUsuario; }
            set { this._rolUsuario = value; }
        }

        #endregion


        /// <summary>
        /// ClienteConfiguracionInicial receives a parameter with the same name that hides this
        /// field, and it generates rules on that parameter, not on this field.
        /// </summary>
        protected ManejadorValidaciones manejadorValidaciones = new ManejadorValidaciones();

        #region [setValue]
        /// <summary>
        /// Loads a person by id and shows them. It throws if the lookup returns null; a non-null
        /// result with Encontrado false is passed on and reported as not found.
        /// </summary>
        public void setValue(int PersonaId)
        {
            PersonaSimpleInfo persona = PersonaSimpleInfo.GetDatosBasicos(PersonaId);
            if (persona == null)
            {
                throw new Exception(String.Format("El Identificador : {0}, no se puede obtener desde base de datos", PersonaId));
            }
            else
            {
                setValue(persona);
            }
        }

        /// <summary>
        /// A null person or one with Encontrado false leaves the controls untouched and still
        /// raises SelectItemData with Encontrado false. The before-select handler can veto the
        /// selection by clearing Continua; in that case nothing is filled and no selection event is
        /// raised.
        /// </summary>
        public void setValue(PersonaSimpleInfo persona)
        {
            BusquedaBasicaBaseArgs eventBase = new BusquedaBasicaBaseArgs() { Encontrado = false };

            if (persona != null)
            {
                if (persona.Encontrado)
                {
                    BeforeSelectItemDataArgs beforeSelectItemDataArgs = new BeforeSelectItemDataArgs() { Item = persona };
                    OnEventBeforeSelectItemDataHandler(this ,beforeSelectItemDataArgs);
                    if (beforeSelectItemDataArgs.Continua == false) { return; }


                    hddSegundoNombre.Text = persona.SegundoNombre;
                    hddPrimerNombre.Text = persona.PrimerNombre;
                    hddSegundoApellido.Text = persona.SegundoApellido;
                    hddPrimerApellido.Text = persona.PrimerApellido;

                    hddIdentificador.Text = persona.Id.ToString();
                    cbbIdentificacionTipos.SetValue(persona.TipoIdentificacionId);
                    // The type and number are locked once a person is shown, so the displayed name
                    // cannot drift from the identification.
                    cbbIdentificacionTipos.ReadOnly = true;
                    txfIdentificacion.Text = persona.Identificacion;
                    txfIdentificacion.ReadOnly = true;


                    // Builds the display name with surnames first, then given names. Empty parts
                    // are skipped and the rest are trimmed. For example, "Perez ", "", "Ana" and
                    // null give "Perez Ana".
                    List<string> nombres = new List<string>();


                    if (!string.IsNullOrEmpty(persona.PrimerApellido))
                    {
                        nombres.Add(persona.PrimerApellido.Trim());
                    }

                    if (!string.IsNullOrEmpty(persona.SegundoApellido))
                    {
                        nombres.Add(persona.SegundoApellido.Trim());
                    }

                    if (!string.IsNullOrEmpty(persona.PrimerNombre))
                    {
                        nombres.Add(persona.PrimerNombre.Trim());
                    }

                    if (!string.IsNullOrEmpty(persona.SegundoNombre))
                    {
                        nombres.Add(persona.SegundoNombre.Trim());
                    }

                    txfNombresPersona.Text = string.Join(" ", nombres.ToArray());



                    eventBase.Item = persona;
                    eventBase.Encontrado = true;
                }
            }

            OnEventSelectItemDataHandler(this , eventBase);
        }

        #endregion


        /// <summary>
        /// Lays out three panels in a column layout. The combo panel is 150 wide and the number
        /// panel 110 wide, and the name panel's ColumnWidth of .99 takes almost all of the
        /// remaining width. The hidden fields are appended after them.
        /// </summary>
        public override void ClienteCriteriaControles(Panel contenedor)
        {
            contenedor.Layout = "Column";


            cbbIdentificacionTipos.ValueField = "value";
            cbbIdentificacionTipos.EmptyText = Textos.SeleccioneItems;
            cbbIdentificacionTipos.DisplayField = "text";
            cbbIdentificacionTipos.HideLabel = true;
            cbbIdentificacionTipos.TypeAhead = false;
            cbbIdentificacionTipos.ForceSelection = true;
            cbbIdentificacionTipos.Editable = false;



            // PropiedadObjeto links the combo to a validation property such as
            // "PersonaCriterioBasico.TipoIdentificacionId". The prefix comes from
            // ClassNameValidacion, which ClienteConfiguracionInicial sets.
            cbbIdentificacionTipos.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, "TipoIdentificacionId"), ParameterMode.Value));


            // Identification types are loaded from the database only on a full page request. Their
            // text is the name and their value is the id as a string; DirectEvent requests skip
            // the query.
            if (!Ext.Net.X.IsAjaxRequest)  
            {
                TiposIdentificacionList personaItems = TiposIdentificacionList.GetTiposIdentificacionList();

                List<ListItem> itemsViewSelect = personaItems.Select(itemCsla => new ListItem(itemCsla.Nombre, itemCsla.Id.ToString())).ToList();

                cbbIdentificacionTipos.Items.AddRange(itemsViewSelect);
            }



            txfIdentificacion.EmptyText = Textos.Identificacion;
            txfIdentificacion.HideLabel = true;
            txfIdentificacion.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, "Identificacion"), ParameterMode.Value));



            txfNombresPersona.ReadOnly = true;
            txfNombresPersona.EmptyText = Textos.Nombre;
            txfNombresPersona.HideLabel = true;



            this.pnlIdentificacionCombo.Layout = "Form";
            this.pnlIdentificacionCombo.LabelWidth = 60;
            this.pnlIdentificacionCombo.Border = false;
            this.pnlIdentificacionCombo.BodyStyle = this.BodyStyle;
            this.pnlIdentificacionCombo.Width = 150;

            this.pnlIdentificacion.Layout = "Form";
            this.pnlIdentificacion.Height = 30;
            this.pnlIdentificacion.Width = 110;
            
            this.pnlIdentificacion.Border = false;
            this.pnlIdentificacion.BodyStyle = this.BodyStyle;

            this.pnlIdentificacionTexField.Layout = "Form";
            this.pnlIdentificacionTexField.Border = false;
            
            pnlIdentificacionTexField.BodyStyle = this.BodyStyle;
            pnlIdentificacionTexField.ColumnWidth = .99;

            
            cbbIdentificacionTipos.AnchorHorizontal = "95%" ;

            txfIdentificacion.AnchorHorizontal = "95%" ;

            txfNombresPersona.AnchorHorizontal = "98%";


            this.pnlIdentificacionCombo.Add(cbbIdentificacionTipos);
            this.pnlIdentificacion.Add(txfIdentificacion);
            this.pnlIdentificacionTexField.Add(txfNombresPersona);


            contenedor.Items.Add(this.pnlIdentificacionCombo);
            contenedor.Items.Add(this.pnlIdentificacion);
            contenedor.Items.Add(this.pnlIdentificacionTexField);


            contenedor.Items.Add(hddIdentificador);
            contenedor.Items.Add(hddPrimerApellido);
            contenedor.Items.Add(hddSegundoApellido);
            contenedor.Items.Add(hddPrimerNombre);
            contenedor.Items.Add(hddSegundoNombre);
        }


        /// <summary>
        /// The parameter names must match the keys that BotonBuscar_Click reads from e.ExtraParams;
        /// a mismatch makes those reads come back empty.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new BusquedaParametros() { Item = cbbIdentificacionTipos, Parametro = "TipoIdentificacionId" });
            extraParams.Add(new BusquedaParametros() { Item = txfIdentificacion, Parametro = "Identificacion" });
        }

 
        /// <summary>
        /// Each ID comes from the field's own name through the lambda, passed to setID. Renaming a
        /// field therefore changes its client ID, and the scripts in BotonBuscar_Click reach the
        /// controls through these IDs.
        /// </summary>
        public override void ClienteDefinicionIds()
        {

            hddIdentificador.ID = setID(UtilidadesGenerales.GetName(() => hddIdentificador));
            hddPrimerApellido.ID = setID(UtilidadesGenerales.GetName(() => hddPrimerApellido));
            hddSegundoApellido.ID = setID(UtilidadesGenerales.GetName(() => hddSegundoApellido));
            hddPrimerNombre.ID = setID(UtilidadesGenerales.GetName(() => hddPrimerNombre));
            hddSegundoNombre.ID = setID(UtilidadesGenerales.GetName(() => hddSegundoNombre));
            

         
            txfIdentificacion.ID = setID(UtilidadesGenerales.GetName(() => txfIdentificacion));
            cbbIdentificacionTipos.ID = setID(UtilidadesGenerales.GetName(() => cbbIdentificacionTipos));
            txfNombresPersona.ID = setID(UtilidadesGenerales.GetName(() => txfNombresPersona));

            pnlIdentificacionTexField.ID = setID(UtilidadesGenerales.GetName(() => pnlIdentificacionTexField));
            pnlIdentificacionCombo.ID = setID(UtilidadesGenerales.GetName(() => pnlIdentificacionCombo));
            pnlIdentificacion.ID = setID(UtilidadesGenerales.GetName(() => pnlIdentificacion));
        }

        /// <summary>
        /// Maps properties of a selected result row onto controls. NombresPersona combines the four
        /// name parts in the same surname-first order that setValue uses.
        /// </summary>
        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "Id", Item = hddIdentificador });
            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "TipoIdentificacionId", Item = cbbIdentificacionTipos });
            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "Identificacion", Item = txfIdentificacion });

            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "PrimerApellido", Item = hddPrimerApellido });
            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "SegundoApellido", Item = hddSegundoApellido });
            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "PrimerNombre", Item = hddPrimerNombre });
            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "SegundoNombre", Item = hddSegundoNombre });


            mapeo.Add(new MappingBasicaAvanzada() { NombrePropiedad = "NombresPersona", Mapping = "PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre", Item = txfNombresPersona });
        }

        /// <summary>
        /// The search handler is attached here, so a search does nothing unless this runs first.
        /// </summary>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {

            this.EventBuscarClickHandler += this.BotonBuscar_Click;


            // Only an empty label is replaced: the role's resource text when a role is set,
            // otherwise the generic person text.
            if (this.Rol != Roles.Todos)
                this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? ManejoRoles.GetRecurso(this.Rol) : this.FieldLabel;
            else
                this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Textos.Persona : this.FieldLabel;




            if (this.RolUsuario != RolesUsuario.FiscalRevisor)
                this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? ManejoRoles.GetRecurso(this.RolUsuario) : this.FieldLabel;
            else
                this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? string.Empty: this.FieldLabel;


            // Setting the validation class name here feeds the PropiedadObjeto keys built in
            // ClienteCriteriaControles and the rules generated on the next line.
            base.ClassNameValidacion = typeof(PersonaCriterioBasico).Name;

            manejadorValidaciones.GenerarValidaciones(typeof(PersonaCriterioBasico));
        }

        #region [Eventos]


        /// <summary>
        /// Only the id is used; the data dictionary is ignored and the person is reloaded by id.
        /// </summary>
        public override void setDataAvanzado(int id,Dictionary<string,string> data)
        {
            setValue(Convert.ToInt32(id));
        }

   
        /// <summary>
        /// Builds a basic criterion from the posted type and number, narrowed by role when set. If
        /// it validates, the person is looked up and shown, and the search is marked found on
        /// eBasica. Otherwise either the broken rules are returned as a failure or a not-found
        /// message is shown.
        /// </summary>
        public override void BotonBuscar_Click(Object sender, DirectEventArgs e , BusquedaBasicaBaseArgs eBasica)
        {
            Stopwatch stopWatchBusquedaCompuesta = Stopwatch.StartNew();


            // A null or empty value is read as 0 so the validation rules report it; a non-numeric
            // one throws.
            int tipoIdentifiacionPersonaId =  string.IsNullOrEmpty(e.ExtraParams["TipoIdentificacionId"]) ? 0 : Convert.ToInt32(e.ExtraParams["TipoIdentificacionId"]);
            // This stays null if the key is missing, in which case the validation rules decide.
            string identificacion = e.ExtraParams["Identificacion"];

            PersonaCriterioBasico criterioBasico = PersonaCriterioBasico.Nuevo();
            criterioBasico.TipoIdentificacionId = tipoIdentifiacionPersonaId;
            criterioBasico.Identificacion = identificacion;

            // The role code is the enum name uppercased, for example Roles.Docente gives
            // "DOCENTE".
            if (this.Rol != Roles.Todos)
            {
                criterioBasico.CodigoRolPersona = this.Rol.ToString().Trim().ToUpper();
            }


            if (this.Rol != Roles.Todos)
            {
                criterioBasico.CodigoRolPersona = this.Rol.ToString().Trim().ToUpper();
            }

            // For a fiscal reviewer the criterion also carries the uppercased resource text for
            // that role.
            if (this.RolUsuario == RolesUsuario.FiscalRevisor)
            {
                criterioBasico.RolUsuario = ManejoRoles.GetRecurso(this.RolUsuario).Trim().ToUpper();
            }
            
            if (criterioBasico.IsValid)
            {
                // This method does not time failed or invalid searches; the stopwatch is only
                // stopped and logged on the found path.
                PersonaSimpleInfo personaEncontrada = PersonaSimpleInfo.GetDatosBasicos(criterioBasico);

               

                if (personaEncontrada != null)
                {
                    if (personaEncontrada.Encontrado)
                    {
                        this.setValue(personaEncontrada);
                        eBasica.Encontrado = true;
                        eBasica.Item = personaEncontrada;

                        stopWatchBusquedaCompuesta.Stop();
                        log.InfoFormat(Textos.FormatoCadenaLogs, "Busqueda de Estudiante Basico", stopWatchBusquedaCompuesta.Elapsed);


                        return;
                    }
                } 

              

                // The message names the role when the search was restricted to one, and is generic
                // otherwise.
                if (this.Rol != Roles.Todos)
                {
                    ManejadorMensajesHelper.ShowMessage(TypeResult.Information, string.Format("La identificación no corresponde a un {0} registrado en el sistema" , this.Rol.ToString()));

                    // "#{id}" is the Ext.Net token that the client resolves to the component. The
                    // type id is inserted as a bare number, while the number is serialized as a
                    // quoted JavaScript string.
                    string setValueTipoIdentificacionControlJS = string.Format("#{{{0}}}.setValue({1});", cbbIdentificacionTipos.ID, criterioBasico.TipoIdentificacionId);
                    string setValueIdentificacionControlJS = string.Format("#{{{0}}}.setValue({1});", txfIdentificacion.ID, JSON.Serialize(criterioBasico.Identificacion));
                    string resetControlJS = string.Format("#{{{0}}}.reset();", this.ID);

                    // The reset runs first and clears the whole control, then the two setValue
                    // calls put back what the user typed. Reversing the order would wipe the
                    // restored values.
                    Ext.Net.X.Js.AddScript(resetControlJS);
                    Ext.Net.X.Js.AddScript(setValueTipoIdentificacionControlJS);
                    Ext.Net.X.Js.AddScript(setValueIdentificacionControlJS);
                }
                else
                {
                    ManejadorMensajesHelper.ShowMessage(TypeResult.Information, Nortebex.Syllabus.Recursos.Web.Mensajes.Laidentificacionnocorrespondeunapersonaregistradasistema);

                    string setValueTipoIdentificacionControlJS = string.Format("#{{{0}}}.setValue({1});", cbbIdentificacionTipos.ID, criterioBasico.TipoIdentificacionId);
                    string setValueIdentificacionControlJS = string.Format("#{{{0}}}.setValue({1});", txfIdentificacion.ID, JSON.Serialize(criterioBasico.Identificacion));
                    string resetControlJS = string.Format("#{{{0}}}.reset();", this.ID);

                    Ext.Net.X.Js.AddScript(resetControlJS);
                    Ext.Net.X.Js.AddScript(setValueTipoIdentificacionControlJS);
                    Ext.Net.X.Js.AddScript(setValueIdentificacionControlJS);
                }
               
            }
            else
            {
                // Validation failures are sent back as a DirectEvent failure carrying the broken
                // rules' text, and no lookup is made.
                ManejadorExcepcionesHelper.SetFailureDirectCustom(TypeResult.Error, (criterioBasico.BrokenRulesCollection).ToString());
            }
        }

        #endregion

    }
}
