<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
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
    private List<ServicioActividadAmbitoInfo> ambitos;

    protected void Page_Load(object sender, EventArgs e)
    {
        actividad = ServicioActividadInfo.Get("VALAUTOMATICA");
        ambitos = ServicioActividadAmbitoList.Get(actividad.Id).ToList();
        btnParametrizacion.DirectEvents.Click.Event += btnParametrizacion_Click;
        btnCalendario.DirectEvents.Click.Event += btnCalendario_Click;
        foreach (Ext.Net.Button boton in new[] { btnParametrizacion, btnCalendario })
        {
            boton.DirectEvents.Click.ExtraParams.Add(new Ext.Net.Parameter("tareas",
                ServicioActividadControlesUI.GetFnJsGetValuesDynamic(pnlAmbitos.ClientID), ParameterMode.Raw, true));
        }
        string script = null;
        foreach (Component control in ServicioActividadControlesUI.GetControlesActividad(ref script, ambitos, pnlAmbitos.ClientID))
        {
            pnlAmbitos.Items.Add(control);
        }
        rsmPrincipal.AddScript(script);
        var propiedades = new PropiedadesDinamicas();
        propiedades.CrearParametros(PlantillaPropiedadDinamicas.GetPlantillaPropiedadDinamicas("TSGA_ESTUDIANTE"));
        pnlPropiedades.Items.Add(propiedades.Contenedor);
    }

    /// <summary>
    /// Convierte los valores de getValuesDynamic ({ambitoId, valores, isValueArray, dataControl}) en las
    /// tareas que lee CombinacionAmbitos, con los datos de cada ámbito de la actividad; si falta un
    /// valor muestra el error y devuelve null.
    /// </summary>
    private CombinacionAmbitos Combinacion(DirectEventArgs e)
    {
        var tareas = new JArray(JArray.Parse(e.ExtraParams["tareas"]).Select(valor =>
        {
            ServicioActividadAmbitoInfo ambito = ambitos.First(a => a.Id == (int)valor["ambitoId"]);
            return new JObject { { "Id", ambito.Id }, { "VariableNegocioId", ambito.VariableNegocioId }, { "Codigo", ambito.Codigo },
                { "Nombre", ambito.Nombre }, { "UserControlCodigo", ambito.UserControlCodigo }, { "valor", valor["dataControl"] } };
        }));
        var combinacion = new CombinacionAmbitos(tareas, Convert.ToDateTime(dtfInicio.Value),
            Convert.ToDateTime(dtfFin.Value), actividad.Id, actividad.Nombre);
        if (combinacion.HasLastError())
        {
            X.Js.Call("Sy.showMsgAlerta", combinacion.GetLastError());
            return null;
        }
        return combinacion;
    }

    protected void btnParametrizacion_Click(object sender, DirectEventArgs e)
    {
        CombinacionAmbitos combinacion = Combinacion(e);
        if (combinacion == null)
        {
            return;
        }
        var parametrizacion = Parametrizacion.New();
        parametrizacion.ActividadServicioId = actividad.Id;
        parametrizacion.FechaDesde = Convert.ToDateTime(dtfInicio.Value);
        parametrizacion.FechaHasta = Convert.ToDateTime(dtfFin.Value);
        parametrizacion = combinacion.Setter(parametrizacion).actividad.Save();
        X.Js.Call("Sy.showMsgInformativo", "Parametrización " + parametrizacion.Id);
    }

    protected void btnCalendario_Click(object sender, DirectEventArgs e)
    {
        CombinacionAmbitos combinacion = Combinacion(e);
        if (combinacion == null)
        {
            return;
        }
        var calendario = (Calendario)Session["calendario"] ?? Calendario.New();
        Session["calendario"] = calendario;
        EventAddArgument resultado = combinacion.Setter(calendario.Actividades);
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
