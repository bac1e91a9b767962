<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<%@ Register TagPrefix="ilog" Namespace="ILOG.Rules.Web.UI.WebControls" Assembly="ILOG.Rules.Web" %>
<script runat="server">
    // Lo guardado en la copia temporal vuelve a la biblioteca documental.
    protected void fdsRegla_Saved(object sender, EventArgs e)
    {
        fdsRegla.Guardar();
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reglas en SharePoint</title>
</head>
<body>
    <form id="frmReglasSharePoint" runat="server">
        <ext:ResourceManager ID="rsmReglasSharePoint" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmReglasSharePoint" runat="server" />
        <h1><asp:Literal ID="ltlTitulo" runat="server" Text="<%$ ResUpper:Textos.AdministracionReglaNegoci %>" /></h1>
        <syf:FuenteDatosSharePoint ID="fdsRegla" runat="server" ReadOnly="false" OnSaved="fdsRegla_Saved"
            DirectorioArchivos="<%$ AppSettings:Syllabus.SharePoint.DirectorioTemporal %>"
            UrlSitio="<%$ AppSettings:Syllabus.SharePoint.UrlSitio %>"
            NombreLibreriaDocumental="Reglas" NombreDocumento="reconocimiento.docx" />
        <ilog:RuleEditor ID="rleRegla" runat="server" DataSourceID="fdsRegla" />
        <asp:Label ID="lblGuardar" runat="server" Text="<%$ ResLower:Textos.Guardar %>" />
    </form>
</body>
</html>
