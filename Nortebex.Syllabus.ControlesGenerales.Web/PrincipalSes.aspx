<%@ Page Language="C#" Inherits="Nortebex.Syllabus.ControlesGenerales.Web.SySesPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Nortebex Syllabus</title>
</head>
<body>
    <form id="frmPrincipal" runat="server">
        <ext:ResourceManager ID="rsmPrincipal" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmPrincipal" runat="server" />
        <h1><%= Nortebex.Syllabus.Recursos.Web.Textos.Bienvenida %></h1>
        <p id="usuario"><%: Nortebex.Syllabus.Framework.Core.SyllabusApplication.Instance().GetCurrentUser().Nombre %></p>
        <a href="Login.aspx?salir=1">Salir</a>
    </form>
</body>
</html>
