<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="Newtonsoft.Json.Linq" %>
<%@ Import Namespace="Nortebex.Syllabus.ConfiguracionProceso.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.ConfiguracionSistema.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.ControlesGenerales.Web" %>
<%@ Import Namespace="Nortebex.Syllabus.Nucleo.BL" %>
<script runat="server">
    // Editores de los ámbitos de la actividad VALAUTOMATICA del servicio MATRICULA; lo elegido (tareas,
    // como lo arma getValuesDynamic) se guarda en una parametrización o entre las actividades del
    // calendario de la sesión.
    private ServicioActividadInfo actividad;

    protected void Page_Load(object sender, EventArgs e)
    {
        actividad = ServicioActividadInfo.Get("VALAUTOMATICA");
        btnParametrizacion.DirectEvents.Click.Event += btnParametrizacion_Click;
        btnCalendario.DirectEvents.Click.Event += btnCalendario_Click;
        string script = null;
        foreach (Component control in ServicioActividadControlesUI.GetControlesActividad(ref script,
            ServicioActividadAmbitoList.Get(actividad.Id).ToList(), pnlAmbitos.ClientID))
        {
            pnlAmbitos.Items.Add(control);
        }
        rsmPrincipal.AddScript(script);
        var propiedades = new PropiedadesDinamicas();
        propiedades.CrearParametros(PlantillaPropiedadDinamicas.GetPlantillaPropiedadDinamicas("TSGA_ESTUDIANTE"));
        pnlPropiedades.Items.Add(propiedades.Contenedor);
    }

    private CombinacionAmbitos Combinacion(DirectEventArgs e)
    {
        return new CombinacionAmbitos(JArray.Parse(e.ExtraParams["tareas"]), Convert.ToDateTime(dtfInicio.Value),
            Convert.ToDateTime(dtfFin.Value), actividad.Id, actividad.Nombre);
    }

    protected void btnParametrizacion_Click(object sender, DirectEventArgs e)
    {
        var parametrizacion = Parametrizacion.New();
        parametrizacion.ActividadServicioId = actividad.Id;
        parametrizacion.FechaDesde = Convert.ToDateTime(dtfInicio.Value);
        parametrizacion.FechaHasta = Convert.ToDateTime(dtfFin.Value);
        parametrizacion = Combinacion(e).Setter(parametrizacion).actividad.Save();
        X.Js.Call("Sy.showMsgInformativo", "Parametrización " + parametrizacion.Id);
    }

    protected void btnCalendario_Click(object sender, DirectEventArgs e)
    {
        var calendario = (Calendario)Session["calendario"] ?? Calendario.New();
        Session["calendario"] = calendario;
        EventAddArgument resultado = Combinacion(e).Setter(calendario.Actividades);
        X.Js.Call("Sy.showMsgInformativo", resultado.Agregado ? "Actividades: " + calendario.Actividades.Count : resultado.Mensaje);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Nortebex Syllabus</title>
</head>
<body>
    <form id="frmPrincipal" runat="server">
        <ext:ResourceManager ID="rsmPrincipal" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmPrincipal" runat="server" />
        <ext:DateField ID="dtfInicio" runat="server" FieldLabel="Desde" />
        <ext:DateField ID="dtfFin" runat="server" FieldLabel="Hasta" />
        <ext:Panel ID="pnlAmbitos" runat="server" Title="Ámbitos" />
        <ext:Button ID="btnParametrizacion" runat="server" Text="Guardar parametrización" />
        <ext:Button ID="btnCalendario" runat="server" Text="Agregar al calendario" />
        <ext:Panel ID="pnlPropiedades" runat="server" Title="Propiedades" />
        <syl:wccRequisitos ID="wccRequisitos" runat="server" Servicio="MATRICULA" />
    </form>
</body>
</html>
