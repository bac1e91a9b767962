<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<%@ Register TagPrefix="ilog" Namespace="ILOG.Rules.Web.UI" Assembly="ILOG.Rules.Web" %>
<%@ Register TagPrefix="ilog" Namespace="ILOG.Rules.Web.UI.WebControls" Assembly="ILOG.Rules.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reglas en documento Office</title>
</head>
<body>
    <form id="frmReglasOffice" runat="server">
        <ext:ResourceManager ID="rsmReglasOffice" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmReglasOffice" runat="server" />
        <ilog:OfficeDataSource ID="odsRegla" runat="server" DocumentPath="App_Data/Reglas/reconocimiento.docx" ReadOnly="false"
            SelectedRuleElementID="3d4c5b6a-7e8f-4a1b-9c2d-1e2f3a4b5c44" />
        <ilog:RuleEditor ID="rleRegla" runat="server" DataSourceID="odsRegla" />
    </form>
</body>
</html>
