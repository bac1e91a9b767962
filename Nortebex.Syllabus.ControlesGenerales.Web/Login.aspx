<%@ Page Language="C#" Inherits="Nortebex.Syllabus.ControlesGenerales.Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Nortebex Syllabus</title>
</head>
<body>
    <form id="frmLogin" runat="server">
        <ext:ResourceManager ID="rsmLogin" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmLogin" runat="server" />
        <asp:Label ID="lblUsuario" runat="server" AssociatedControlID="txtUsuario" Text="<%$ Res:Textos.Usuario %>" />
        <asp:TextBox ID="txtUsuario" runat="server" />
        <asp:Label ID="lblContrasenia" runat="server" AssociatedControlID="txtContrasenia" Text="Contraseña" />
        <asp:TextBox ID="txtContrasenia" runat="server" TextMode="Password" />
        <asp:Button ID="btnIngresar" runat="server" Text="<%$ Res:Textos.Aceptar %>" OnClick="btnIngresar_Click" />
        <asp:Label ID="lblMensaje" runat="server" CssClass="x-error" />
    </form>
</body>
</html>
