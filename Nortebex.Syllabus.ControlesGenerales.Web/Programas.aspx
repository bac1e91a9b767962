<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Programas académicos, componentes educativos y aulas</title>
</head>
<body>
    <form id="frmProgramas" runat="server">
        <ext:ResourceManager ID="rsmProgramas" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmProgramas" runat="server" />
        <syl:wccBuscadorBasicoComponenteEducativo ID="bcoComponente" runat="server" Modo="Server" BuscadorAvanzadoID="bavComponente" />
        <syl:wccBuscadorBasicoComponentesEducativos ID="bcoComponentes" runat="server" Modo="Server" BuscadorAvanzadoID="bavComponentes" />
        <syl:wccBuscadorProgramaAcademicoBasico ID="bprPrograma" runat="server" Modo="Server" BuscadorAvanzadoID="bavPrograma" />
        <syl:wccBuscadorProgramaAcademicoOfertadoBasico ID="bprOfertado" runat="server" Modo="Server" BuscadorAvanzadoID="bavOfertados" />
        <syl:wccBuscadorProgramaAcademicoReconocimientoBasico ID="bprReconocido" runat="server" />
        <syl:wccBusquedaAulaBasica ID="bauAula" runat="server" Modo="Server" BuscadorAvanzadoID="bavAula" />
        <syl:wccBuscadorBasicoComponenteEducativo ID="bcoComponenteV2" runat="server" Modo="Server" BuscadorAvanzadoID="bavComponenteV2" />
        <syl:wccBuscadorBasicoComponentesEducativos ID="bcoComponentesCodigo" runat="server" Modo="Server" BuscadorAvanzadoID="bavComponentesCodigo" />
        <syl:wccBuscadorBasicoComponenteEducativo ID="bcoModalidades" runat="server" Modo="Server" BuscadorAvanzadoID="bavModalidades" />
        <syl:wccBuscadorBasicoComponenteEducativo ID="bcoSistemaEstudio" runat="server" Modo="Server" BuscadorAvanzadoID="bavSistemaEstudio" />
        <syl:wccBuscadorBasicoComponenteEducativo ID="bcoCoeOfertados" runat="server" Modo="Server" BuscadorAvanzadoID="bavCoeOfertados" />
        <syl:wccBuscadorProgramaAcademicoOfertadoBasico ID="bprMatOnline" runat="server" Modo="Server" BuscadorAvanzadoID="bavMatOnline" />
        <syl:WccBuscadorAvanzadoComponenteEducativoV2 ID="bavComponenteV2" runat="server" />
        <syl:wccBuscadorAvanzadoComponenteEducativo ID="bavComponente" runat="server" />
        <syl:wccBuscadorAvanzadoComponentesEducativos ID="bavComponentes" runat="server" />
        <syl:wccBuscadorBasicoAvanzadoComponentesEducativos ID="bavComponentesCodigo" runat="server" />
        <syl:wccBuscadorAvanzadoComponentesEducativosModalidades ID="bavModalidades" runat="server" />
        <syl:wccBuscadorAvanzadoCoeSistemaEstudio ID="bavSistemaEstudio" runat="server" />
        <syl:wccBuscadorAvanzadoCoeOfertados ID="bavCoeOfertados" runat="server" />
        <syl:wccBuscadorProgramaAcademicoAvanzado ID="bavPrograma" runat="server" />
        <syl:wccBuscadorProgramaAcademicoOfertados ID="bavOfertados" runat="server" />
        <syl:wccBuscadorProgramaAcademicoOfertadoAvanzadoMatOnline ID="bavMatOnline" runat="server" />
        <syl:wccBusquedaAulaAvanzado ID="bavAula" runat="server" />
        <syl:wccBuscadorBasicaEstudiante ID="besEstudiante" runat="server" Modo="Server" />
        <syl:wccBuscadorRegistroAcademicoSimple ID="braRegistro" runat="server"
            ExtraParamFunctionJavaScriptClientEnteId="besEstudiante_hddIdentificador.getValue"
            ExtraParamFunctionJavaScriptClientProgramaAcademicoId="bprPrograma_hddIdentificador.getValue" />
    </form>
</body>
</html>
