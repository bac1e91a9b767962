<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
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
            TextBotonAtras="<%$ Res:Textos.Atras %>" TextBotonSiguiente="<%$ Res:Textos.Aceptar %>" />
    </form>
</body>
</html>
