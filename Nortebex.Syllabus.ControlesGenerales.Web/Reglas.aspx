<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<%@ Register TagPrefix="ilog" Namespace="ILOG.Rules.Web.UI" Assembly="ILOG.Rules.Web" %>
<%@ Register TagPrefix="ilog" Namespace="ILOG.Rules.Web.UI.WebControls" Assembly="ILOG.Rules.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reglas</title>
</head>
<body>
    <form id="frmReglas" runat="server">
        <ext:ResourceManager ID="rsmReglas" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmReglas" runat="server" />
        <ilog:XmlRuleDataSource ID="xdsRegla" runat="server" DocumentPath="App_Data/Reglas/reconocimiento.xml"
            ReadOnly="false" BusinessObjectModelPath="App_Data/Reglas/bom.xml" SelectedRuleElementID="6f0b2c1e-2a51-4c8e-9a43-0d6b1c9e7a11" />
        <ilog:XmlRuleDataSource ID="xdsTabla" runat="server" DocumentPath="App_Data/Reglas/tabla.xml"
            ReadOnly="false" BusinessObjectModelPath="App_Data/Reglas/bom.xml" SelectedRuleElementID="0c7d5e2a-8b3f-4f61-b2d9-5a1e3c4b6d22" />
        <ilog:XmlRuleDataSource ID="xdsFlujo" runat="server" DocumentPath="App_Data/Reglas/reconocimiento.xml"
            ReadOnly="false" BusinessObjectModelPath="App_Data/Reglas/bom.xml" SelectedRuleElementID="9a2e4f6b-1c3d-4e5f-8a7b-3c2d1e0f9b33" />
        <ilog:RuleEditor ID="rleRegla" runat="server" DataSourceID="xdsRegla" />
        <ilog:DecisionTableEditor ID="dteTabla" runat="server" DataSourceID="xdsTabla" />
        <ilog:RuleflowViewer ID="rfvFlujo" runat="server" DataSourceID="xdsFlujo" />
    </form>
</body>
</html>
