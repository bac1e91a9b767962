<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="CommonServiceLocator" %>
<%@ Import Namespace="Nortebex.Syllabus.ControlesGenerales.Web" %>
<%@ Import Namespace="Nortebex.Syllabus.Infrastructure.Services" %>
<%@ Import Namespace="Nortebex.Syllabus.Nucleo.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.Tramites.BL" %>
<script runat="server">
    // La solicitud de trámite (?id=) se guarda en la sesión mientras se adjuntan sus archivos.
    private SolicitudTramite Solicitud
    {
        get { return (SolicitudTramite)ManejadorSessionSolicitudTramite.getSession(ManejadorSessionSolicitudTramite.EnumerableSolicitudTramite.solicitudtramite); }
        set { ManejadorSessionSolicitudTramite.setSession(ManejadorSessionSolicitudTramite.EnumerableSolicitudTramite.solicitudtramite, value); }
    }

    private static string Contenedor(SolicitudTramite solicitud)
    {
        return AdministradorContenedores.ObtenerNombreContenedor(EnumeracionContenedores.SolicitudTramitesArchivos, solicitud.Numero.ToString());
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        btnSubir.DirectEvents.Click.Event += delegate { Subir(); };
        btnAplicar.DirectEvents.Click.Event += delegate { Aplicar(); };
        if (!IsPostBack && Request.QueryString["id"] != null)
        {
            Solicitud = SolicitudTramite.GetSolicitudTramite(int.Parse(Request.QueryString["id"]));
        }
        if (Request.QueryString["archivo"] != null)
        {
            string archivo = Request.QueryString["archivo"];
            DownloadFileManager.DownloadableTracking(Response, archivo, Contenedor(Solicitud), MimeMapping.GetMimeMapping(archivo));
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        Mostrar(Solicitud);
    }

    // Los archivos enviados van al contenedor temporal de la solicitud.
    private void Subir()
    {
        SolicitudTramite solicitud = Solicitud;
        ManejadorStorageTramites manejador = ManejadorStorageTramites.New(solicitud, (NetworkAttachedStorage)ServiceLocator.Current.GetInstance<ITemporalNasService>());
        manejador.UploadFile(solicitud.Id, Request);
        if (manejador.IsUploadFile())
        {
            SolicitudTramiteArchivo archivo = SolicitudTramiteArchivo.NewSolicitudTramiteArchivo();
            archivo.NombreArchivo = manejador.NombreArchivo;
            archivo.LongitudContenido = manejador.LongitudContenido;
            solicitud.SolicitudTramiteArchivos.Add(archivo);
        }
    }

    // Pasa los archivos al almacenamiento definitivo y guarda la solicitud con sus direcciones.
    private void Aplicar()
    {
        SolicitudTramite solicitud = Solicitud;
        ManejadorStorageTramites.ApplyChangesFiles(solicitud);
        IStorageService definitivo = ServiceLocator.Current.GetInstance<IStorageService>();
        foreach (SolicitudTramiteArchivo archivo in solicitud.SolicitudTramiteArchivos.Where(a => a.IsNew))
        {
            archivo.Url = definitivo.GetFile(Contenedor(solicitud), archivo.NombreArchivo).Url;
        }
        Solicitud = solicitud.Save();
    }

    private void Mostrar(SolicitudTramite solicitud)
    {
        lblResumen.Html = ManejadorStorageTramites.GetInfoFiles(solicitud);
        lblArchivos.Html = string.Join("<br/>", solicitud.SolicitudTramiteArchivos.Where(a => !a.IsNew)
            .Select(a => string.Format("<a href=\"Tramites.aspx?archivo={0}\">{1}</a>", HttpUtility.UrlEncode(a.NombreArchivo), HttpUtility.HtmlEncode(a.NombreArchivo))).ToArray());
        Ext.Net.ResourceManager.AddInstanceScript(string.Format("{0}.setText({1}, false);", lblResumen.ClientID, Ext.Net.JSON.Serialize(lblResumen.Html)));
        Ext.Net.ResourceManager.AddInstanceScript(string.Format("{0}.setText({1}, false);", lblArchivos.ClientID, Ext.Net.JSON.Serialize(lblArchivos.Html)));
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Nortebex Syllabus</title>
</head>
<body>
    <form id="frmTramites" runat="server" enctype="multipart/form-data">
        <ext:ResourceManager ID="rsmTramites" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmTramites" runat="server" />
        <ext:Label ID="lblResumen" runat="server" />
        <ext:Label ID="lblArchivos" runat="server" />
        <input type="file" name="archivo" />
        <ext:Button ID="btnSubir" runat="server" Text="<%$ Res:Textos.Cargar %>" />
        <ext:Button ID="btnAplicar" runat="server" Text="<%$ Res:Textos.Aplicar %>" />
    </form>
</body>
</html>
