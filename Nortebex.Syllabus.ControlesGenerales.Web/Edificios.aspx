<%@ Page Language="C#" Inherits="Nortebex.Syllabus.ControlesGenerales.Web.Edificios" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Nortebex Syllabus</title>
</head>
<body>
    <form id="frmEdificios" runat="server">
        <ext:ResourceManager ID="rsmEdificios" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmEdificios" runat="server" />
    </form>
</body>
</html>
