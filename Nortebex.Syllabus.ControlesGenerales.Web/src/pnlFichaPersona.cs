/*
 * Builds an Ext.Net panel that wraps a pnlFichaBasica person form, with a two-step save and a
 * cancel that asks for confirmation. The visible save button sends the four name fields to
 * Pre_Save_Event. That handler checks whether the names already exist and calls the client script
 * successpre. The script may warn about the duplicate, then clicks the hidden btnAceptar, whose
 * Save_Event maps every form field and grid onto a Persona and saves it. Per-window session
 * managers keep the edited Persona, its saved id and a saved flag between these ajax requests, and
 * Reset and SetValue prepare that state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.Web;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Mapping;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Callers must set VentanaConsumo before OnInit runs, because OnInit throws on NoEspecificado.
    /// They must also set Funcionalidad before the user saves, because Save_Event rejects a blank
    /// value.
    /// </summary>
    [ToolboxData("<{0}:pnlFichaPersona runat=server></{0}:pnlFichaPersona>")]
    public class pnlFichaPersona : SyPanel
    {

        /// <summary>
        /// Child form that owns every input field. InitDatos gives it a prefixed ID, and the
        /// client-side expressions below address its controles through that ID.
        /// </summary>
        private pnlFichaBasica pnlFichaBasica = new pnlFichaBasica();
        /// <summary>
        /// Emits the client validation rules. OnInit adds it to Controls before base.OnInit so that
        /// it joins the control tree.
        /// </summary>
        private ManejadorValidaciones manejadorValidaciones = new ManejadorValidaciones();

        /// <summary>
        /// Visible save button. It only triggers the duplicate-name check in Pre_Save_Event.
        /// </summary>
        private Button btnPreAceptar = new Button();
        /// <summary>
        /// Hidden save button. The successpre script clicks it, and its direct event does the real
        /// save in Save_Event.
        /// </summary>
        private Button btnAceptar = new Button();
        private Button btnCancelar = new Button();

        public delegate void DelegadoButtonSaveHandler(object sender, DelegadoButtonSaveArgs e);
        public delegate void DelegadoButtonCancelHandler(object sender);
        /// <summary>
        /// Empty by default. Save_Event throws Mensajes.Funcionalidadnoespecificada while it stays
        /// blank or whitespace, and otherwise passes it to persona.Save.
        /// </summary>
        private string _funcionalidad = "";

        /// <summary>
        /// Passes straight through to the child form. Nothing is stored in this panel.
        /// </summary>
        public bool CorreosObligatorio {
            get {
                return pnlFichaBasica.CorreosObligatorio;
            }
            set {
                pnlFichaBasica.CorreosObligatorio = value;
            }
        }

        #region VentanasUso

        /// <summary>
        /// Identifies the window hosting the panel. Its name keys the session managers, so panels
        /// with different values keep separate session state.
        /// </summary>
        public enum VentanaUso
        {
            SolicitudReconocimiento,
            NoEspecificado,
            OrganizacionesApoyo,
            SolicitudMatriculaNueva,
            SolicitudMatriculaEdicion,
            AsignarResultado,
            PerfilUsuarioServiciosOnline,
            TutoriaDocente
        }

        /// <summary>
        /// Starts as NoEspecificado, so an instance that never gets a value fails in OnInit.
        /// </summary>
        private VentanaUso _ventanaConcumo = VentanaUso.NoEspecificado;
        public VentanaUso VentanaConsumo {
            get { return _ventanaConcumo; }
            set { _ventanaConcumo = value; }
        }
        #endregion VentanasUso


        public string Funcionalidad
        {
            get
            {
                return _funcionalidad;
            }
            set
            {
                _funcionalidad = value;
            }
        }
         

        #region OVERRIDE METHODS

        private ManejadorSessionFichaBasica _sessionFichaBasica;
        /// <summary>
        /// Created lazily, with the VentanaConsumo name taken at first access. Changing
        /// VentanaConsumo after that point does not affect the cached manager. It holds the Persona
        /// being edited under ManejadorSessionFichaBasicaClave.persona.
        /// </summary>
        public ManejadorSessionFichaBasica SessionFichaBasica
        {
            get
            {
                if (_sessionFichaBasica == null)
                {
                    _sessionFichaBasica = new ManejadorSessionFichaBasica(this.VentanaConsumo.ToString());
                }
                return _sessionFichaBasica;
            }
            private set
            {
                _sessionFichaBasica = value;
            }
        }

        private ManejadorSessionFichaPersonaSave _sessionFichaBasicaSave;
        /// <summary>
        /// Lazily created in the same way as SessionFichaBasica. It holds the saved entity id
        /// (EntId) and the Guardado flag that Save_Event uses to avoid saving twice.
        /// </summary>
        public ManejadorSessionFichaPersonaSave SessionFichaBasicaSave
        {
            get
            {
                if (_sessionFichaBasicaSave == null)
                {
                    _sessionFichaBasicaSave = new ManejadorSessionFichaPersonaSave(this.VentanaConsumo.ToString());
                }
                return _sessionFichaBasicaSave;
            }
            private set
            {
                _sessionFichaBasicaSave = value;
            }
        }
        
        /// <summary>
        /// Redifinimos set id.
        /// </summary>
        protected string setID(string nameID)
        {
            // Prefixes child IDs with this panel's ID so that several instances on one page do not
            // clash. For example, ID "ficha" with "btnAceptar" gives "ficha_btnAceptar".
            return string.Format("{0}_{1}", this.ID, nameID);
        }

        /// <summary>
        /// Runs on every request, ajax ones included, so that the buttons and their direct-event
        /// handlers are rebuilt before Ext.Net dispatches a click to them. Only the panel's own
        /// layout is limited to the first load.
        /// </summary>
        private void InitDatos(EventArgs e)
        {
            // Size and layout settings go only into the initial page render. On an ajax request
            // they are skipped.
            if (!ExtNet.IsAjaxRequest)
            {
                ButtonAlign = Alignment.Right;
                Height = new System.Web.UI.WebControls.Unit("500");
                Width = new System.Web.UI.WebControls.Unit("700");
                Layout = "Fit";
                BodyStyle = "background-color:transparent";
                Border = false;
            }
            // Must be set before the ExtraParams below, which embed this ID in their client-side
            // expressions.
            this.pnlFichaBasica.ID = setID("pnlFichaBasica");
            this.pnlFichaBasica.BodyStyle = "background-color:Transparent;";
            this.pnlFichaBasica.Border = false;

            this.btnPreAceptar.ID = setID("btnPreAceptar");
            this.btnPreAceptar.Text = Textos.Guardar;
            // The mask with MinDelay 200 shows the mask for at least 200 ms and removes it when
            // the request ends.
            this.btnPreAceptar.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(Pre_Save_Event);
            this.btnPreAceptar.DirectEvents.Click.EventMask.ShowMask = true;
            this.btnPreAceptar.DirectEvents.Click.EventMask.RemoveMask = true;
            this.btnPreAceptar.DirectEvents.Click.EventMask.MinDelay = 200;
            // In Raw mode each expression is evaluated in the browser at click time and its value
            // is sent, instead of the literal text. Pre_Save_Event reads these four keys.
            this.btnPreAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("PrimerNombre", "#{" + this.pnlFichaBasica.ID + "}.controles.getPrimerNombre().getValue()", ParameterMode.Raw));
            this.btnPreAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("SegundoNombre", "#{" + this.pnlFichaBasica.ID + "}.controles.getSegundoNombre().getValue()", ParameterMode.Raw));
            this.btnPreAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("ApellidoPaterno", "#{" + this.pnlFichaBasica.ID + "}.controles.getApellidoPaterno().getValue()", ParameterMode.Raw));
            this.btnPreAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("ApellidoMaterno", "#{" + this.pnlFichaBasica.ID + "}.controles.getApellidoMaterno().getValue()", ParameterMode.Raw));

            this.btnAceptar.ID = setID("btnAceptar");
            // Stays hidden for good and is only fired from the successpre script. It must keep the
            // same ClientID that Pre_Save_Event sends back.
            this.btnAceptar.Hidden = true;
            this.btnAceptar.Text = Textos.Guardar;            
            this.btnAceptar.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(Save_Event);
            this.btnAceptar.DirectEvents.Click.EventMask.ShowMask = true;
            this.btnAceptar.DirectEvents.Click.EventMask.RemoveMask = true;
            this.btnAceptar.DirectEvents.Click.EventMask.MinDelay = 200;
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("TipoIdentificacion", "#{" + this.pnlFichaBasica.ID + "}.controles.getTipoIdentificacion().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Identificacion", "#{" + this.pnlFichaBasica.ID + "}.controles.getIdentificacion().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("PrimerNombre", "#{" + this.pnlFichaBasica.ID + "}.controles.getPrimerNombre().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("SegundoNombre", "#{" + this.pnlFichaBasica.ID + "}.controles.getSegundoNombre().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("ApellidoPaterno", "#{" + this.pnlFichaBasica.ID + "}.controles.getApellidoPaterno().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("ApellidoMaterno", "#{" + this.pnlFichaBasica.ID + "}.controles.getApellidoMaterno().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Nacionalidad", "#{" + this.pnlFichaBasica.ID + "}.controles.getNacionalidad().getValue()", ParameterMode.Raw));    
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Genero", "#{" + this.pnlFichaBasica.ID + "}.controles.getGenero().getValue()", ParameterMode.Raw));            
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("TipoSangre", "#{" + this.pnlFichaBasica.ID + "}.controles.getTipoSangre().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Discapacidad", "#{" + this.pnlFichaBasica.ID + "}.controles.getDiscapacidad().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("NumeroCarnet", "#{" + this.pnlFichaBasica.ID + "}.controles.getNumeroCarnet().getValue()", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("PorcentajeDiscapacidad", "#{" + this.pnlFichaBasica.ID + "}.controles.getPorcentajeDiscapacidad().getValue()", ParameterMode.Raw));
            // The trailing true sends the date JSON-encoded. Save_Event turns it back into a
            // DateTime with JSON.Deserialize.
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("FechaNacimiento", "#{" + this.pnlFichaBasica.ID + "}.controles.getFechaNacimiento().getValue()", ParameterMode.Raw, true));  

            // The three grids are serialized on the client by Syllabus.Js.ExtraParamsGridPanel.
            // Save_Event hands the resulting strings to the JSON mapper for each child collection.
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Direcciones", "Syllabus.Js.ExtraParamsGridPanel(#{" + this.pnlFichaBasica.ID + "}.controles.getDirecciones())", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Telefonos", "Syllabus.Js.ExtraParamsGridPanel(#{" + this.pnlFichaBasica.ID + "}.controles.getTelefonos())", ParameterMode.Raw));
            this.btnAceptar.DirectEvents.Click.ExtraParams.Add(new Parameter("Correos", "Syllabus.Js.ExtraParamsGridPanel(#{" + this.pnlFichaBasica.ID + "}.controles.getCorreos())", ParameterMode.Raw));            
            // Client listener that runs this panel's isValid script, defined in OnInit, when the
            // hidden button is clicked.
            this.btnAceptar.Listeners.Click.Handler = string.Format("return {0}.isValid();",this.ClientID);

            this.btnCancelar.ID = setID("btnCancelar");
            this.btnCancelar.Text = Textos.Cancelar;
            this.btnCancelar.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(Cancel_Event);
            this.btnCancelar.DirectEvents.Click.EventMask.ShowMask = true;
            this.btnCancelar.DirectEvents.Click.EventMask.RemoveMask = true;
            this.btnCancelar.DirectEvents.Click.EventMask.MinDelay = 200;
            // The browser asks for confirmation before the cancel request is sent. Declining means
            // Cancel_Event never runs.
            this.btnCancelar.DirectEvents.Click.Confirmation.ConfirmRequest = true;
            this.btnCancelar.DirectEvents.Click.Confirmation.Title = Textos.Alerta;
            this.btnCancelar.DirectEvents.Click.Confirmation.Message = Mensajes.ExistenDatosSinGuardar;

            this.Items.Add(this.pnlFichaBasica);

            this.Buttons.Add(this.btnPreAceptar);
            this.Buttons.Add(this.btnAceptar);
            this.Buttons.Add(this.btnCancelar);
        }

        /// <summary>
        /// Order matters. The window check comes first, then the validation manager is added, then
        /// base.OnInit, then InitDatos builds the children and buttons. Scripts and validation
        /// rules are emitted only on the first, non-ajax load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The session managers depend on a real window value, so a missing one stops page
            // initialization with an exception naming the control ID.
            if (this.VentanaConsumo  == VentanaUso.NoEspecificado)
            {
                throw new Exception("El control {" + this.ID + "} debe especificar la ventana de uso");
            }
            this.Controls.Add(this.manejadorValidaciones);
            base.OnInit(e);
            InitDatos(e);

            if (!ExtNet.IsAjaxRequest)
            {
                // Validation rules are generated for Persona, using the child form's validation
                // class name, and for the address, phone and email entity types used in the grids.
                this.manejadorValidaciones.GenerarValidaciones(typeof(Persona), this.pnlFichaBasica.ClassNameValidacion);
                this.manejadorValidaciones.GenerarValidaciones(typeof(PersonaDireccion));
                this.manejadorValidaciones.GenerarValidaciones(typeof(PersonaTelefono));
                this.manejadorValidaciones.GenerarValidaciones(typeof(PersonaCorreo));

                var scriptBuilder = new System.Text.StringBuilder();

                // Defines {ClientID}.isValid on the client. It first runs the child form's own
                // isValid, then Sy.ValidarIdentificaciones on the identification type and number.
                // Braces are doubled because the script goes through string.Format.
                scriptBuilder.Append(string.Format(@"
                        //Valida la indentificacion
                        {0}.isValid = function(){{

                            //Valida la información de la ficha básica de estudiante
                            if (!{1}.isValid()) {{
                                return false;
                            }}

                            if(!Sy.ValidarIdentificaciones({1}.controles.getTipoIdentificacion(), {1}.controles.getIdentificacion())){{
                                Sy.showMsgAlerta(Sy.Recursos.get('Mensajes.DatosIncompletos'));
                                return false;
                            }}
                           
                            return true;
                        }};
                ", ClientID, this.pnlFichaBasica.ClientID));


                // Defines {ClientID}.successpre, which Pre_Save_Event calls with JSON of the form
                // {boton, valor}. If the form is valid and valor is true, it shows an alert, and
                // either answer ('ok' or 'cancel') clicks the button named in boton. If valor is
                // false, it clicks the button at once. An invalid form only shows the
                // incomplete-data alert.
                scriptBuilder.Append(string.Format(@"{0}.successpre = function(data){{
                                                  if({0}.isValid()){{              
                                                      var datos = Ext.decode(data); 
                                                      var boton = Ext.decode(datos.boton);                                                 
                                                      var valor = datos.valor;
                                                      if(valor){{
                                                            Sy.showMsgAlerta('Existe otra persona con sus nombres, presione aceptar para continuar', function(btn){{
                                                                    if (btn == 'ok' || btn == 'cancel'){{                                                                
                                                                         Ext.getCmp(boton.id).fireEvent('click',Ext.getCmp(boton.id));                                                                     
                                                                     }}
                                                            }});
                                                      }}
                                                      else{{
                                                            Ext.getCmp(boton.id).fireEvent('click',Ext.getCmp(boton.id));   
                                                      }}
                                                  }}else
                                                    {{  
                                                        Sy.showMsgAlerta(Sy.Recursos.get('Mensajes.DatosIncompletos'));                                                
                                                    }}
                                            }};
                ", ClientID));
                // Both scripts are registered together once, so isValid and successpre exist
                // before any button can be clicked.
                AddScript(scriptBuilder.ToString());

               
            }
        }
        #endregion OVERRIDE METHODS

        /// <summary>
        /// Clears the child form and the edited Persona in session. The saved id and Guardado flag
        /// are cleared only when esNuevo is true. With false, a later save click still sees
        /// Guardado set and just raises EventButtonSave again.
        /// </summary>
        public void Reset(bool esNuevo)
        {
            pnlFichaBasica.Mostrar(true);
            pnlFichaBasica.Reset();
            SessionFichaBasica.Reset();
            if(esNuevo)SessionFichaBasicaSave.Reset();
        }

        /// <summary>
        /// Loads an existing person for editing. The Persona object goes into session for
        /// Save_Event to reuse, and Guardado is cleared so the next save really persists.
        /// </summary>
        public void SetValue(Persona persona)
        {
            var page = (SyPage)this.Page;
            // Checks the administration-of-persons permission with no specific action. Save_Event
            // later checks create or update separately.
            page.CheckPermissions(ConstantesRecursos.FUNCIONALIDAD_ADMINISTRACION_PERSONAS);

            // EntId is stored at once, so it holds the persona's id before any save happens.
            SessionFichaBasicaSave.SetSession(ManejadorSessionFichaPersonaSaveClave.EntId, persona.Id);
            SessionFichaBasicaSave.SetSession(ManejadorSessionFichaPersonaSaveClave.Guardado, false);
            SessionFichaBasica.SetSession(ManejadorSessionFichaBasicaClave.persona, persona);
            pnlFichaBasica.Mostrar(persona);
            return;
        }

        public event DelegadoButtonSaveHandler EventButtonSave;
        /// <summary>
        /// Public raisers for the two events. Each does nothing when no handler is attached.
        /// </summary>
        public void OnEventDelegadoButtonSaveHandler(object sender, DelegadoButtonSaveArgs e)
        {
            if (EventButtonSave != null)
                EventButtonSave(sender, e);
        }

        public event DelegadoButtonCancelHandler EventButtonCancel;
        public void OnEventDelegadoButtonCancelHandler(object sender)
        {
            if (EventButtonCancel != null)
                EventButtonCancel(sender);
        }

        #region EVENTOS

        /// <summary>
        /// Drops the edited Persona from session, but not the save state, and then raises
        /// EventButtonCancel. Any exception is turned into an Ext.Net error result instead of a
        /// page failure.
        /// </summary>
        private void Cancel_Event(object sender, DirectEventArgs e)
        {
            try
            {
                SessionFichaBasica.Reset();
                OnEventDelegadoButtonCancelHandler(this);
            }
            catch (Exception ex)
            {
                HandleExceptionResult exResult = ManejadorExcepciones.HandleException(ex);
                e.ErrorMessage = exResult.Message;
                e.Success = false;
            }
        }

        /// <summary>
        /// Does the real save. If Guardado is already true, it only raises EventButtonSave again
        /// with the stored EntId. Otherwise it fills a Persona from the ExtraParams, saves it when
        /// valid, records the result in session, and reports invalid child rows or broken rules
        /// back to the client.
        /// </summary>
        private void Save_Event(object sender, DirectEventArgs e)
        {
            try
            {                   
                // If GetSession returns null for an unset key, Convert.ToBoolean yields false, so
                // a fresh session goes down the save path.
                bool guardado = Convert.ToBoolean(SessionFichaBasicaSave.GetSession(ManejadorSessionFichaPersonaSaveClave.Guardado));
                if (!guardado)
                {                    
                    ItemInfo correoPrincipal = null;
                    if (string.IsNullOrWhiteSpace(Funcionalidad))
                    {
                        throw new Exception(Mensajes.Funcionalidadnoespecificada);
                    }

                    // Reuses the Persona placed by SetValue. When none is in session, a new one is
                    // created, so IsNew decides both the permission action and which fields may be
                    // written.
                    var persona = (Persona)SessionFichaBasica.GetSession(ManejadorSessionFichaBasicaClave.persona) ?? Persona.NewPersona();

                    var page = (SyPage)this.Page;
                    if (persona.IsNew) page.CheckPermissions(ConstantesRecursos.FUNCIONALIDAD_ADMINISTRACION_PERSONAS, ActionCreate.Instance);
                    else page.CheckPermissions(ConstantesRecursos.FUNCIONALIDAD_ADMINISTRACION_PERSONAS, ActionUpdate.Instance);

                    // BeginEdit opens an undo level. Every failure branch below calls CancelEdit
                    // to roll back the values just copied in, and success calls ApplyEdit.
                    persona.BeginEdit();

                    // Names are stored uppercased, matching the uppercased names that
                    // Pre_Save_Event checked for duplicates.
                    persona.PrimerApellido = e.ExtraParams["ApellidoPaterno"].ToUpper();
                    persona.PrimerNombre = e.ExtraParams["PrimerNombre"].ToUpper();
                    persona.SegundoApellido = e.ExtraParams["ApellidoMaterno"].ToUpper();
                    persona.SegundoNombre = e.ExtraParams["SegundoNombre"].ToUpper();
                    // Identification type and number are written only for new persons. For an
                    // existing person the posted values are ignored.
                    if(persona.IsNew) persona.Identificacion = e.ExtraParams["Identificacion"];
                    if (persona.IsNew) persona.TipoIdentificacion = Convert.ToInt32(e.ExtraParams["TipoIdentificacion"]);
                    // Convert.ToInt32 on a non-numeric or empty string throws FormatException, and
                    // the catch below reports it as an error result.
                    persona.Genero = Convert.ToInt32(e.ExtraParams["Genero"]);
                    int discapacidad;
                    // TryParse leaves 0 when the value is empty or not a number, so disability and
                    // its percentage default to 0 instead of failing.
                    Int32.TryParse(e.ExtraParams["Discapacidad"], out discapacidad);
                    persona.DiscapacidadId = discapacidad;
                    persona.TipoSangreId = Convert.ToInt32(e.ExtraParams["TipoSangre"]);
                    int porcentajeDiscapacidad;
                    Int32.TryParse(e.ExtraParams["PorcentajeDiscapacidad"], out porcentajeDiscapacidad);
                    persona.PorcentajeDiscapacidad = porcentajeDiscapacidad;
                    persona.CarnetNro = e.ExtraParams["NumeroCarnet"];
                    persona.FechaNacimiento = (DateTime)JSON.Deserialize(e.ExtraParams["FechaNacimiento"], typeof(DateTime));
                    persona.NacionalidadId = Convert.ToInt32(e.ExtraParams["Nacionalidad"]);
                    // Birth parish and person type are not on the form. They are looked up by the
                    // fixed keys "NODEFINIDO"/"PARROQUIA" and "PERSONA"/"TIPOENTE".
                    persona.ParroquiaNacimientoId = GetIdItemCmd.Execute("NODEFINIDO", "PARROQUIA");
                    persona.TipoId = GetIdItemCmd.Execute("PERSONA", "TIPOENTE");

                   
                    var mapper = ServiceLocator.Current.GetInstance<IMapperJson>();

                    // The mapper merges the grid JSON into the existing child collections,
                    // creating items through the named factory methods "NewPersonaDireccion" and
                    // "NewPersonaCorreo".
                    mapper.StoreToList<PersonaDireccions, PersonaDireccion>(e.ExtraParams["Direcciones"], persona.Direcciones, "NewPersonaDireccion", null);
                    mapper.StoreToList<PersonaCorreos, PersonaCorreo>(e.ExtraParams["Correos"], persona.Correos, "NewPersonaCorreo", null);

                    // The principal and alternate email type items are looked up by the keys
                    // "PRINCIPAL" and "CALTERNO". Their ids drive the reclassification below.
                    correoPrincipal = TipoCorreoLookup.GetTipoCorreoLookup().ObtenerItem("PRINCIPAL");
                    var correoAlterno = TipoCorreoLookup.GetTipoCorreoLookup().ObtenerItem("CALTERNO");
                    bool existecorreoPrincipal = persona.Correos.Where(whr => whr.CorreoTipo == correoPrincipal.Id).Count() > 0;
                    
                    // Only changed (IsDirty) emails are retyped. If one principal exists, every
                    // other dirty email becomes alternate. If none exists, the first email becomes
                    // principal, as long as it is dirty, and the other dirty ones become
                    // alternate. For example, three new emails with no principal give principal,
                    // alternate, alternate.
                    if (persona.Correos.Count > 0)
                    {
                        if (existecorreoPrincipal)
                        {
                            var principal = persona.Correos.Where(cor => cor.CorreoTipo == correoPrincipal.Id).First();
                            foreach (var personaCorreo in persona.Correos.Where(personaCorreo => !ReferenceEquals(personaCorreo, principal) && personaCorreo.IsDirty))
                            {
                                personaCorreo.CorreoTipo = correoAlterno.Id;                                
                            }
                        }
                        else
                        {
                            var primer = persona.Correos[0];
                            foreach (var personaCorreo in persona.Correos.Where(personaCorreo => personaCorreo.IsDirty))
                            {                                
                                if (ReferenceEquals(personaCorreo, primer))
                                {
                                    personaCorreo.CorreoTipo = correoPrincipal.Id;
                                }
                                else
                                {
                                    personaCorreo.CorreoTipo = correoAlterno.Id;
                                }
                            }
                        }
                    }
                                        
                    // Phones are mapped only after the email step, but before validation, so their
                    // rows count toward persona.IsValid.
                    mapper.StoreToList<PersonaTelefonos, PersonaTelefono>(e.ExtraParams["Telefonos"], persona.Telefonos, "NewPersonaTelefono", null);

                    if (persona.IsValid)
                    {
                        persona.ApplyEdit();
                        // Save returns the stored Persona. Its Id, not the Id of the local object,
                        // is recorded as EntId.
                        Persona result = persona.Save(Funcionalidad);

                        SessionFichaBasicaSave.SetSession(ManejadorSessionFichaPersonaSaveClave.EntId, result.Id);
                        // Setting Guardado makes any later click skip saving until Reset(true) or
                        // SetValue clears it.
                        SessionFichaBasicaSave.SetSession(ManejadorSessionFichaPersonaSaveClave.Guardado, true);

                        // The EnteId is read back from session, so subscribers get the same id
                        // that a repeated click would send.
                        OnEventDelegadoButtonSaveHandler(sender, new DelegadoButtonSaveArgs { EnteId = Convert.ToInt32(SessionFichaBasicaSave.GetSession(ManejadorSessionFichaPersonaSaveClave.EntId)) });
                        
                        
                        ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.GuardadaCorrrectamente);
                        pnlFichaBasica.Reset();
                    }
                    else
                    {
                        // Child collections are checked in tab order: addresses (tab 0), phones
                        // (tab 1), then emails (tab 2). Only the first collection with an invalid
                        // row gets an alert and focus. e.Success stays true, so the client shows
                        // the alert instead of an error result.
                        int cont;
                        if (persona.Direcciones.Count > 0)
                        {
                            cont = persona.Direcciones.Where(whr => whr.IsValid == false).Count();
                            if (cont > 0)
                            {
                                ExtNet.Js.Call("Sy.showMsgAlerta", Mensajes.DatosIncompletosDirecciones);
                                ResourceManager.AddInstanceScript(string.Format("{0}.setActiveTab(0);", pnlFichaBasica.tbpDireccionesTelefonosCorreos.ClientID));

                                persona.CancelEdit();
                                e.Success = true;
                                return;
                            }
                        }
                        if (persona.Telefonos.Count > 0)
                        {
                            cont = persona.Telefonos.Where(whr => whr.IsValid == false).Count();
                            if (cont > 0)
                            {
                                ExtNet.Js.Call("Sy.showMsgAlerta", Mensajes.DatosIncompletosTelefonos);
                                ResourceManager.AddInstanceScript(string.Format("{0}.setActiveTab(1);", pnlFichaBasica.tbpDireccionesTelefonosCorreos.ClientID));

                                persona.CancelEdit();
                                e.Success = true;
                                return;
                            }

                        }
                        // With no emails at all, the email tab is still activated before the
                        // general message. If emails exist and are all valid, no tab is switched.
                        if (persona.Correos.Count > 0)
                        {
                            cont = persona.Correos.Where(whr => whr.IsValid == false).Count();
                            if (cont > 0)
                            {
                                ExtNet.Js.Call("Sy.showMsgAlerta", Mensajes.DatosIncompletosCorresos);
                                ResourceManager.AddInstanceScript(string.Format("{0}.setActiveTab(2);", pnlFichaBasica.tbpDireccionesTelefonosCorreos.ClientID));
                                persona.CancelEdit();
                                e.Success = true;
                                return;
                            }
                        }
                        else
                        {
                            //fuerzo para que me aparezca el error en alguna ventana
                            ResourceManager.AddInstanceScript(string.Format("{0}.setActiveTab(2);", pnlFichaBasica.tbpDireccionesTelefonosCorreos.ClientID));
                        }

                        // Shows the persona's broken rules joined with "<br />". When that text is
                        // empty, the generic incomplete-data message is shown instead.
                        ExtNet.Js.Call("Sy.showMsgAlerta", ReglasValidacion.GetBrokenRuleToString(persona, "<br />") == string.Empty ? Mensajes.DatosIncompletos : ReglasValidacion.GetBrokenRuleToString(persona, "<br />"));

                        persona.CancelEdit();
                        e.Success = true;
                        return;
                    }
                }
                else
                {
                    // Already saved in this session, so nothing is written. The stored id is
                    // simply raised again.
                    OnEventDelegadoButtonSaveHandler(sender, new DelegadoButtonSaveArgs { EnteId = Convert.ToInt32(SessionFichaBasicaSave.GetSession(ManejadorSessionFichaPersonaSaveClave.EntId)) });
                }
            }
            catch (Exception ex)
            {
                HandleExceptionResult exResult = ManejadorExcepciones.HandleException(ex);
                e.ErrorMessage = exResult.Message;
                e.Success = false;
            }
        }
        /// <summary>
        /// Runs the duplicate-name check for the visible save button. The names are uppercased, as
        /// Save_Event will store them, and passed to NombresExisteCmd. The result goes back by
        /// calling the client successpre with the hidden button's ClientID and the existence flag.
        /// </summary>
        private void Pre_Save_Event(object sender, DirectEventArgs e)
        {
            try
            {
                String apePaterno = e.ExtraParams["ApellidoPaterno"].ToUpper();
                String preNombre  = e.ExtraParams["PrimerNombre"].ToUpper();
                String apeMaterno = e.ExtraParams["ApellidoMaterno"].ToUpper();
                String segNombre  = e.ExtraParams["SegundoNombre"].ToUpper();

                bool existeNombre = NombresExisteCmd.Execute(preNombre, segNombre, apePaterno,apeMaterno);

                if (existeNombre)
                {                    
                    // The two branches differ only in valor. The successpre script decides from
                    // valor whether to warn before clicking the hidden button.
                    ExtNet.Js.Call(this.ClientID + ".successpre", Ext.Net.JSON.Serialize(new{boton = this.btnAceptar.ClientID, valor = true}));
                }
                else
                {                    
                    ExtNet.Js.Call(this.ClientID + ".successpre", Ext.Net.JSON.Serialize(new { boton = this.btnAceptar.ClientID, valor = false }));
                }
            }
            catch (Exception ex)
            {
                // On failure, successpre is never called, so the hidden button is not clicked and
                // nothing is saved.
                HandleExceptionResult exResult = ManejadorExcepciones.HandleException(ex);
                e.ErrorMessage = exResult.Message;
                e.Success = false;
            }
        }
        #endregion
    }
}
