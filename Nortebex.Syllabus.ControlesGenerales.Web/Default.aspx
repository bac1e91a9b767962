<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<script runat="server">
    // Los botones del pie llevan a las páginas que el pie guarda.
    protected void Page_Load(object sender, EventArgs e)
    {
        wccPaginacionPiePagina.ClickBotonAtras.Event += delegate { Nortebex.Syllabus.ControlesGenerales.Web.ManagerServiciosOnline.VisualizaPagina(wccPaginacionPiePagina.PaginaAtras); };
        wccPaginacionPiePagina.ClickBotonSiguiente.Event += delegate { Nortebex.Syllabus.ControlesGenerales.Web.ManagerServiciosOnline.VisualizaPagina(wccPaginacionPiePagina.PaginaSiguiente); };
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
        <syl:pnlInformacionSocioEconomica ID="pnlInformacionSocioEconomica" runat="server" />
        <syl:wccPaginacionPiePagina ID="wccPaginacionPiePagina" runat="server"
            TextBotonAtras="<%$ Res:Textos.Atras %>" TextBotonSiguiente="<%$ Res:Textos.Aceptar %>"
            PaginaAtras="PrincipalSes.aspx" PaginaSiguiente="Default.aspx?paso=2" />
    </form>
</body>
</html>
