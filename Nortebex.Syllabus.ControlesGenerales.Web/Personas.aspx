<%@ Page Language="C#" Inherits="Nortebex.Syllabus.Framework.Web.UI.SyPage" %>
<script runat="server">
    // Cada carga de la página empieza una ficha nueva; la ficha entrega el id de la persona guardada
    // al mensaje de la página; el estudiante elegido muestra su formación, sus empleos y sus
    // direcciones en las grillas.
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Ext.Net.X.IsAjaxRequest)
        {
            fpePersona.Reset(true);
        }
        fpePersona.EventButtonSave += delegate(object origen, Nortebex.Syllabus.ControlesGenerales.Web.DelegadoButtonSaveArgs guardado)
        {
            Nortebex.Syllabus.Framework.Web.UI.ManejadorMensajesHelper.ShowMessage(Nortebex.Syllabus.Framework.TypeResult.Information, guardado.EnteId.ToString());
        };
        besEstudiante.SelectItemData += delegate(object origen, Nortebex.Syllabus.ControlesGenerales.Web.BusquedaBasicaBaseArgs elegido)
        {
            if (elegido.Encontrado)
            {
                var persona = Nortebex.Syllabus.Nucleo.BL.Persona.GetPersona(((Nortebex.Syllabus.Nucleo.BL.EstudianteSimpleInfo)elegido.Item).Id);
                gdpFormacion.SetValue(persona.FormacionAcademicas);
                gdpEmpleos.SetValue(persona.InformacionLaborals);
                gdpDirecciones.SetValue(persona.Direcciones);
            }
        };
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Personas y estudiantes</title>
</head>
<body>
    <form id="frmPersonas" runat="server">
        <ext:ResourceManager ID="rsmPersonas" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmPersonas" runat="server" />
        <syl:wccBuscadorBasicoPersona ID="bpePersona" runat="server" Modo="Server" BuscadorAvanzadoID="bavPersona" />
        <syl:wccBuscadorBasicaEstudiante ID="besEstudiante" runat="server" Modo="Server" BuscadorAvanzadoID="bavEstudiante" />
        <syl:wccBuscadorAvanzadoEstudiante ID="bavPersona" runat="server" />
        <syl:wccBuscadorAvanzadoEstudiante ID="bavEstudiante" runat="server" />
        <syl:gdpInformacionAcademica ID="gdpFormacion" runat="server" />
        <syl:gdpInformacionLaboral ID="gdpEmpleos" runat="server" />
        <syl:gdpInformacionUbicacionDirecciones ID="gdpDirecciones" runat="server" GridPanelsIDS="gdpDirecciones" />
        <syl:pnlFichaPersona ID="fpePersona" runat="server" VentanaConsumo="PerfilUsuarioServiciosOnline" Funcionalidad="ADMPERSONAS" />
    </form>
</body>
</html>
