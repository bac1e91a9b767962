<%@ Page Language="C#" Inherits="Nortebex.Syllabus.ControlesGenerales.Web.SySesPage" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="CommonServiceLocator" %>
<%@ Import Namespace="Ext.Net" %>
<%@ Import Namespace="Nortebex.Syllabus.ControlesGenerales.Web" %>
<%@ Import Namespace="Nortebex.Syllabus.Evaluacion.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.Matricula.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.ModuloComponenteEducativo.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.ModuloProgramaAcademico.BL" %>
<%@ Import Namespace="Nortebex.Syllabus.Recursos.Web" %>
<script runat="server">
    // La solicitud de matrícula (?id=) queda en la sesión de la ventana mientras se ven sus horarios.
    private readonly ManejadorSessionSolicitudMatricula _sesion = new ManejadorSessionSolicitudMatricula(VentanaConsumo.VentanaNuevaSolicitud);

    protected void Page_Load(object sender, EventArgs e)
    {
        btnHorario.DirectEvents.Click.Event += btnHorario_Click;
        grdComponentes.ColumnModel.Columns.Add(new Column { DataIndex = "Codigo", Header = Textos.Codigo });
        grdComponentes.ColumnModel.Columns.Add(new Column { DataIndex = "Nombre", Header = Textos.ComponenteEducativo });
        grdComponentes.ColumnModel.Columns.Add(new CheckColumn { DataIndex = "PuedeTomarEstudiante", Header = Textos.AsignaturasDisponibles });
        grdComponentesObligatorios.ColumnModel.Columns.Add(new Column { DataIndex = "ComponenteEducativoNombre", Header = Textos.ComponenteEducativo });
        var cmdMatricular = new GridCommand { CommandName = "Matricular" };
        grdComponentes.ColumnModel.Columns.Add(new CommandColumn { Commands = { cmdMatricular } });
        if (!X.IsAjaxRequest)
        {
            _sesion.Reset();
            SolicitudMatricula solicitud = SolicitudMatricula.GetSolicitudMatricula(int.Parse(Request.QueryString["id"] ?? "1"));
            _sesion.setSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula, solicitud);
            PotencialMallaMatriculacion potencial = Potencial(solicitud);
            ManejadorUISolicitudMatricula.SetJsonReader(stoComponentes);
            ManejadorUISolicitudMatricula.Cargar(new CargaPotencialParams(grdMalla, potencial, "Matricula"), stoComponentes, stoCreditos, stoMalla);
            ManejadorUISolicitudMatricula.MuestraColumnasAvance(solicitud, grdAvance);
            ManejadorUISolicitudMatricula.EstablecerAvanceGrupoCreditor(potencial.DistribucionCreditos, stoAvance);
            ManejadorUISolicitudMatricula.MuestraComponentesObligatorios(solicitud, stoComponentesObligatorios);
            ManejadorUISolicitudMatricula.setControlSeguridad(cmdMatricular, Nortebex.Syllabus.Framework.Web.UI.Formularios.Acciones.Nuevo, "Matricula.aspx");
        }
    }

    // El potencial del estudiante: los componentes educativos de la unidad y el nivel académico de su
    // programa, por nivel (filas) y por unidad académica (grupos de créditos); los aprobados en su
    // registro académico cuentan en el avance, y ni ellos ni los bloqueados por impedimentos se pueden tomar.
    private static PotencialMallaMatriculacion Potencial(SolicitudMatricula solicitud)
    {
        var potencial = new PotencialMallaMatriculacion();
        ProgramaAcademicoInfo programa = ProgramaAcademicoInfo.GetProgramaAcademicoInfo(solicitud.ProgramaAcademicoId);
        ComponenteEducativoCriteria criterio = ComponenteEducativoCriteria.New();
        criterio.UnidadAcademicaId = programa.UnidadOperativaId;
        criterio.NivelAcademicoId = programa.NivelAcademicoId;
        var componentes = ComponenteEducativoList.Get(criterio, 0, 100).ToList();
        var niveles = componentes.Select(c => c.NivelAcademicoNombre).Distinct().OrderBy(n => n).ToList();
        var unidades = componentes.Select(c => c.UnidadAcademicaNombre).Distinct().OrderBy(u => u).ToList();
        RegistroAcademicoCriteria registro = RegistroAcademicoCriteria.New();
        registro.EnteId = solicitud.EnteId;
        registro.ProgramaAcademicoId = solicitud.ProgramaAcademicoId;
        registro.EstadoRegistroAcademicoCodigo = "APROBADA";
        int totalRegistros;
        var aprobados = ServiceLocator.Current.GetInstance<IServicioRegistroAcademico>().GetRegistroAcademicoList(registro, 0, 100, out totalRegistros)
            .Select(r => r.ComponenteEducativoId).ToList();
        int creditosPrograma = componentes.Sum(c => c.CreditosAcademicos);
        foreach (string nivel in niveles)
        {
            potencial.Niveles.Add(new PotencialMallaMatriculacionNiveles { Id = niveles.IndexOf(nivel) + 1, NombreRomano = new string('I', niveles.IndexOf(nivel) + 1) });
        }
        foreach (string unidad in unidades)
        {
            int creditos = componentes.Where(c => c.UnidadAcademicaNombre == unidad).Sum(c => c.CreditosAcademicos);
            int creditosAprobados = componentes.Where(c => c.UnidadAcademicaNombre == unidad && aprobados.Contains(c.Id)).Sum(c => c.CreditosAcademicos);
            // El avance de cada grupo es su parte del avance en el programa, que la fila de total suma.
            potencial.DistribucionCreditos.Add(new PotencialMallaMatriculacionGrupos { Id = unidades.IndexOf(unidad) + 1, Codigo = unidad, Nombre = unidad, CreditosAcademico = creditos,
                Aprobados = creditosAprobados, Pendiente = creditos - creditosAprobados, Avance = creditosPrograma == 0 ? 0 : Math.Round(creditosAprobados * 100m / creditosPrograma, 2) });
        }
        foreach (ComponenteEducativoInfo componente in componentes)
        {
            int nivel = niveles.IndexOf(componente.NivelAcademicoNombre) + 1;
            int grupo = unidades.IndexOf(componente.UnidadAcademicaNombre) + 1;
            potencial.Componentes.Add(new PotencialMallaMatriculacionComponente(componente.Id, nivel)
            {
                NivelVisualizacion = nivel,
                Codigo = componente.Codigo,
                Nombre = componente.Nombre,
                NumeroCreditos = componente.CreditosAcademicos,
                GrupoSistemaEstudioId = grupo,
                VariacionGrupoSistemaEstudioId = grupo,
                GrupoSistemaEstudioNombre = componente.UnidadAcademicaNombre,
                DentroEstructuraCurricular = true,
                EstaAprobado = aprobados.Contains(componente.Id),
                PuedeTomarEstudiante = !solicitud.ComponentesConImpedimentos.Contains(componente.Id) && !aprobados.Contains(componente.Id)
            });
        }
        return potencial;
    }

    // Horarios y requisitos del paralelo elegido.
    protected void btnHorario_Click(object sender, DirectEventArgs e)
    {
        var solicitud = (SolicitudMatricula)_sesion.getSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula);
        ManejadorUISolicitudMatricula.CargaHorariosRequisitos(cltHorario, stoRequisitos, solicitud,
            OfertaComponenteParaleloInfo.Get(int.Parse(e.ExtraParams["paraleloId"])), e.ExtraParams["potencialComponenteId"]);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Nortebex Syllabus</title>
</head>
<body>
    <form id="frmMatricula" runat="server">
        <ext:ResourceManager ID="rsmMatricula" runat="server" />
        <syr:NortebexSyllabusManager ID="nsmMatricula" runat="server" />
        <ext:Store ID="stoComponentes" runat="server" />
        <ext:Store ID="stoCreditos" runat="server" />
        <ext:Store ID="stoMalla" runat="server" />
        <ext:Store ID="stoAvance" runat="server" />
        <ext:Store ID="stoComponentesObligatorios" runat="server" />
        <ext:Store ID="stoRequisitos" runat="server" />
        <ext:GridPanel ID="grdMalla" runat="server" StoreID="stoMalla" />
        <ext:GridPanel ID="grdComponentes" runat="server" StoreID="stoComponentes" />
        <ext:GridPanel ID="grdAvance" runat="server" StoreID="stoAvance" />
        <ext:GridPanel ID="grdComponentesObligatorios" runat="server" StoreID="stoComponentesObligatorios" />
        <ext:TreeGrid ID="cltHorario" runat="server" />
        <ext:Button ID="btnHorario" runat="server" Text="<%$ Res:Textos.Horario %>" />
    </form>
</body>
</html>
