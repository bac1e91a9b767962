namespace Nortebex.Syllabus.Recursos.Web {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Textos {
        
        public static string NombreUsuarioContraseniaIncorrectos {
            get {
                return ResourceManager.GetString("NombreUsuarioContraseniaIncorrectos", resourceCulture);
            }
        }
        
        public static string NombreUsuarioContraseniaIncorrectosSerOnline {
            get {
                return ResourceManager.GetString("NombreUsuarioContraseniaIncorrectosSerOnline", resourceCulture);
            }
        }
        
        public static string NoOfertadas {
            get {
                return ResourceManager.GetString("NoOfertadas", resourceCulture);
            }
        }
        
        public static string NoOfertados {
            get {
                return ResourceManager.GetString("NoOfertados", resourceCulture);
            }
        }
        
        public static string NoResolucion {
            get {
                return ResourceManager.GetString("NoResolucion", resourceCulture);
            }
        }
        
        public static string NoSeleccionado {
            get {
                return ResourceManager.GetString("NoSeleccionado", resourceCulture);
            }
        }
        
        public static string NoSeleccionadoComponente {
            get {
                return ResourceManager.GetString("NoSeleccionadoComponente", resourceCulture);
            }
        }
        
        public static string Nota {
            get {
                return ResourceManager.GetString("Nota", resourceCulture);
            }
        }
        
        public static string NotaCualitativa {
            get {
                return ResourceManager.GetString("NotaCualitativa", resourceCulture);
            }
        }
        
        public static string NotaCuantitativa {
            get {
                return ResourceManager.GetString("NotaCuantitativa", resourceCulture);
            }
        }
        
        public static string NotaRecordatorio {
            get {
                return ResourceManager.GetString("NotaRecordatorio", resourceCulture);
            }
        }
        
        public static string NoTieneAsignadoVariables {
            get {
                return ResourceManager.GetString("NoTieneAsignadoVariables", resourceCulture);
            }
        }
        
        public static string NotificacionSolicitudReconocimientoEstudiosIngreso {
            get {
                return ResourceManager.GetString("NotificacionSolicitudReconocimientoEstudiosIngreso", resourceCulture);
            }
        }
        
        public static string Noviembre {
            get {
                return ResourceManager.GetString("Noviembre", resourceCulture);
            }
        }
        
        public static string NoVigente {
            get {
                return ResourceManager.GetString("NoVigente", resourceCulture);
            }
        }
        
        public static string NResolucionConesup {
            get {
                return ResourceManager.GetString("NResolucionConesup", resourceCulture);
            }
        }
        
        public static string NResolucionNortebex {
            get {
                return ResourceManager.GetString("NResolucionNortebex", resourceCulture);
            }
        }
        
        public static string Nro {
            get {
                return ResourceManager.GetString("Nro", resourceCulture);
            }
        }
        
        public static string NroCredito {
            get {
                return ResourceManager.GetString("NroCredito", resourceCulture);
            }
        }
        
        public static string NroCreditos {
            get {
                return ResourceManager.GetString("NroCreditos", resourceCulture);
            }
        }
        
        public static string NrodeSolicitud {
            get {
                return ResourceManager.GetString("NrodeSolicitud", resourceCulture);
            }
        }
        
        public static string NroMatricula {
            get {
                return ResourceManager.GetString("NroMatricula", resourceCulture);
            }
        }
        
        public static string NroSolicitud {
            get {
                return ResourceManager.GetString("NroSolicitud", resourceCulture);
            }
        }
        
        public static string Nueva {
            get {
                return ResourceManager.GetString("Nueva", resourceCulture);
            }
        }
        
        public static string NuevaActividadExtracurricular {
            get {
                return ResourceManager.GetString("NuevaActividadExtracurricular", resourceCulture);
            }
        }
        
        public static string NuevaConfiguracion {
            get {
                return ResourceManager.GetString("NuevaConfiguracion", resourceCulture);
            }
        }
        
        public static string NuevaEmpresa {
            get {
                return ResourceManager.GetString("NuevaEmpresa", resourceCulture);
            }
        }
        
        public static string NuevaSolicitud {
            get {
                return ResourceManager.GetString("NuevaSolicitud", resourceCulture);
            }
        }
        
        public static string NuevaUnidadEducativa {
            get {
                return ResourceManager.GetString("NuevaUnidadEducativa", resourceCulture);
            }
        }
        
        public static string NuevaVariacion {
            get {
                return ResourceManager.GetString("NuevaVariacion", resourceCulture);
            }
        }
        
        public static string NuevaVersion {
            get {
                return ResourceManager.GetString("NuevaVersion", resourceCulture);
            }
        }
        
        public static string NuevaVigencia {
            get {
                return ResourceManager.GetString("NuevaVigencia", resourceCulture);
            }
        }
        
        public static string Nuevo {
            get {
                return ResourceManager.GetString("Nuevo", resourceCulture);
            }
        }
        
        public static string NuevoCatalogo {
            get {
                return ResourceManager.GetString("NuevoCatalogo", resourceCulture);
            }
        }
        
        public static string NuevoEventoEvaluacion {
            get {
                return ResourceManager.GetString("NuevoEventoEvaluacion", resourceCulture);
            }
        }
        
        public static string NuevoGrupo {
            get {
                return ResourceManager.GetString("NuevoGrupo", resourceCulture);
            }
        }
        
        public static string NuevoItem {
            get {
                return ResourceManager.GetString("NuevoItem", resourceCulture);
            }
        }
        
        public static string NuevoParalelo {
            get {
                return ResourceManager.GetString("NuevoParalelo", resourceCulture);
            }
        }
        
        public static string NuevoRegistro {
            get {
                return ResourceManager.GetString("NuevoRegistro", resourceCulture);
            }
        }
        
        public static string NuevoSet {
            get {
                return ResourceManager.GetString("NuevoSet", resourceCulture);
            }
        }
        
        public static string NumConvocatoria {
            get {
                return ResourceManager.GetString("NumConvocatoria", resourceCulture);
            }
        }
        
        public static string NumCreditos {
            get {
                return ResourceManager.GetString("NumCreditos", resourceCulture);
            }
        }
        
        public static string Numero {
            get {
                return ResourceManager.GetString("Numero", resourceCulture);
            }
        }
        
        public static string Número {
            get {
                return ResourceManager.GetString("Número", resourceCulture);
            }
        }
        
        public static string NumeroActa {
            get {
                return ResourceManager.GetString("NumeroActa", resourceCulture);
            }
        }
        
        public static string NumeroAcuerdo {
            get {
                return ResourceManager.GetString("NumeroAcuerdo", resourceCulture);
            }
        }
        
        public static string NumeroCompEduCredAutorizados {
            get {
                return ResourceManager.GetString("NumeroCompEduCredAutorizados", resourceCulture);
            }
        }
        
        public static string NumeroComponentes {
            get {
                return ResourceManager.GetString("NumeroComponentes", resourceCulture);
            }
        }
        
        public static string NumeroConvocatoria {
            get {
                return ResourceManager.GetString("NumeroConvocatoria", resourceCulture);
            }
        }
        
        public static string NumeroCreditos {
            get {
                return ResourceManager.GetString("NumeroCreditos", resourceCulture);
            }
        }
        
        public static string NumeroDecimales {
            get {
                return ResourceManager.GetString("NumeroDecimales", resourceCulture);
            }
        }
        
        public static string NumerodeCreditos {
            get {
                return ResourceManager.GetString("NumerodeCreditos", resourceCulture);
            }
        }
        
        public static string NumeroEdificio {
            get {
                return ResourceManager.GetString("NumeroEdificio", resourceCulture);
            }
        }
        
        public static string NumeroEjecuciones {
            get {
                return ResourceManager.GetString("NumeroEjecuciones", resourceCulture);
            }
        }
        
        public static string NumeroFolio {
            get {
                return ResourceManager.GetString("NumeroFolio", resourceCulture);
            }
        }
        
        public static string NumeroMatricula {
            get {
                return ResourceManager.GetString("NumeroMatricula", resourceCulture);
            }
        }
        
        public static string NumeroPeriodos {
            get {
                return ResourceManager.GetString("NumeroPeriodos", resourceCulture);
            }
        }
        
        public static string NumeroRefrendacion {
            get {
                return ResourceManager.GetString("NumeroRefrendacion", resourceCulture);
            }
        }
        
        public static string NumeroResidencia {
            get {
                return ResourceManager.GetString("NumeroResidencia", resourceCulture);
            }
        }
        
        public static string NumeroResolucion {
            get {
                return ResourceManager.GetString("NumeroResolucion", resourceCulture);
            }
        }
        
        public static string NumeroSolicitud {
            get {
                return ResourceManager.GetString("NumeroSolicitud", resourceCulture);
            }
        }
        
        public static string NumeroTelefono {
            get {
                return ResourceManager.GetString("NumeroTelefono", resourceCulture);
            }
        }
        
        public static string NumMatriculas {
            get {
                return ResourceManager.GetString("NumMatriculas", resourceCulture);
            }
        }
        
        public static string NumSolicitud {
            get {
                return ResourceManager.GetString("NumSolicitud", resourceCulture);
            }
        }
        
        public static string Objetivo {
            get {
                return ResourceManager.GetString("Objetivo", resourceCulture);
            }
        }
        
        public static string Obligatorio {
            get {
                return ResourceManager.GetString("Obligatorio", resourceCulture);
            }
        }
        
        public static string Observacion {
            get {
                return ResourceManager.GetString("Observacion", resourceCulture);
            }
        }
        
        public static string Observaciones {
            get {
                return ResourceManager.GetString("Observaciones", resourceCulture);
            }
        }
        
        public static string Octubre {
            get {
                return ResourceManager.GetString("Octubre", resourceCulture);
            }
        }
        
        public static string Ocupado {
            get {
                return ResourceManager.GetString("Ocupado", resourceCulture);
            }
        }
        
        public static string Oferta {
            get {
                return ResourceManager.GetString("Oferta", resourceCulture);
            }
        }
        
        public static string OfertaAcademica {
            get {
                return ResourceManager.GetString("OfertaAcademica", resourceCulture);
            }
        }
        
        public static string Ofertados {
            get {
                return ResourceManager.GetString("Ofertados", resourceCulture);
            }
        }
        
        public static string Ofertar {
            get {
                return ResourceManager.GetString("Ofertar", resourceCulture);
            }
        }
        
        public static string OfertaUnidadEnseñanzaId {
            get {
                return ResourceManager.GetString("OfertaUnidadEnseñanzaId", resourceCulture);
            }
        }
        
        public static string Oficina {
            get {
                return ResourceManager.GetString("Oficina", resourceCulture);
            }
        }
        
        public static string OlvidoClave {
            get {
                return ResourceManager.GetString("OlvidoClave", resourceCulture);
            }
        }
        
        public static string Opcion1 {
            get {
                return ResourceManager.GetString("Opcion1", resourceCulture);
            }
        }
        
        public static string Opcion2 {
            get {
                return ResourceManager.GetString("Opcion2", resourceCulture);
            }
        }
        
        public static string Opcion3 {
            get {
                return ResourceManager.GetString("Opcion3", resourceCulture);
            }
        }
        
        public static string Opcion4 {
            get {
                return ResourceManager.GetString("Opcion4", resourceCulture);
            }
        }
        
        public static string Opciones {
            get {
                return ResourceManager.GetString("Opciones", resourceCulture);
            }
        }
        
        public static string OpcionesPagoContado {
            get {
                return ResourceManager.GetString("OpcionesPagoContado", resourceCulture);
            }
        }
        
        public static string OpcionesSistema {
            get {
                return ResourceManager.GetString("OpcionesSistema", resourceCulture);
            }
        }
        
        public static string Operacion {
            get {
                return ResourceManager.GetString("Operacion", resourceCulture);
            }
        }
        
        public static string Operadora {
            get {
                return ResourceManager.GetString("Operadora", resourceCulture);
            }
        }
        
        public static string Orden {
            get {
                return ResourceManager.GetString("Orden", resourceCulture);
            }
        }
        
        public static string Organizacion {
            get {
                return ResourceManager.GetString("Organizacion", resourceCulture);
            }
        }
        
        public static string OrganizacionBusquedaBasicaEtiqueta {
            get {
                return ResourceManager.GetString("OrganizacionBusquedaBasicaEtiqueta", resourceCulture);
            }
        }
        
        public static string OrganizacionDatosNoValidosMensaje {
            get {
                return ResourceManager.GetString("OrganizacionDatosNoValidosMensaje", resourceCulture);
            }
        }
        
        public static string OrganizacionDatosNoValidosTitulo {
            get {
                return ResourceManager.GetString("OrganizacionDatosNoValidosTitulo", resourceCulture);
            }
        }
        
        public static string OrganizacionIdentificadorEtiqueta {
            get {
                return ResourceManager.GetString("OrganizacionIdentificadorEtiqueta", resourceCulture);
            }
        }
        
        public static string OrganizaciónIdentificadorEtiqueta {
            get {
                return ResourceManager.GetString("OrganizaciónIdentificadorEtiqueta", resourceCulture);
            }
        }
        
        public static string OrganizacionNombreComercialEtiqueta {
            get {
                return ResourceManager.GetString("OrganizacionNombreComercialEtiqueta", resourceCulture);
            }
        }
        
        public static string OrganizacionNombreLegalEtiqueta {
            get {
                return ResourceManager.GetString("OrganizacionNombreLegalEtiqueta", resourceCulture);
            }
        }
        
        public static string OrganizacionRestringeServios {
            get {
                return ResourceManager.GetString("OrganizacionRestringeServios", resourceCulture);
            }
        }
        
        public static string OrganizacionTipoEtiqueta {
            get {
                return ResourceManager.GetString("OrganizacionTipoEtiqueta", resourceCulture);
            }
        }
        
        public static string OrigenAprobacion {
            get {
                return ResourceManager.GetString("OrigenAprobacion", resourceCulture);
            }
        }
        
        public static string Otro {
            get {
                return ResourceManager.GetString("Otro", resourceCulture);
            }
        }
        
        public static string OtroLado {
            get {
                return ResourceManager.GetString("OtroLado", resourceCulture);
            }
        }
        
        public static string OtrosRubros {
            get {
                return ResourceManager.GetString("OtrosRubros", resourceCulture);
            }
        }
        
        public static string Otrosvalores {
            get {
                return ResourceManager.GetString("Otrosvalores", resourceCulture);
            }
        }
        
        public static string Padre {
            get {
                return ResourceManager.GetString("Padre", resourceCulture);
            }
        }
        
        public static string PagarPorResultados {
            get {
                return ResourceManager.GetString("PagarPorResultados", resourceCulture);
            }
        }
        
        public static string PagoAutorizacion {
            get {
                return ResourceManager.GetString("PagoAutorizacion", resourceCulture);
            }
        }
        
        public static string PagoDirectoVentanilla {
            get {
                return ResourceManager.GetString("PagoDirectoVentanilla", resourceCulture);
            }
        }
        
        public static string PagoElectronico {
            get {
                return ResourceManager.GetString("PagoElectronico", resourceCulture);
            }
        }
        
        public static string PagoEstudiante {
            get {
                return ResourceManager.GetString("PagoEstudiante", resourceCulture);
            }
        }
        
        public static string PagoMatricula {
            get {
                return ResourceManager.GetString("PagoMatricula", resourceCulture);
            }
        }
        
        public static string PagoOrganizacion {
            get {
                return ResourceManager.GetString("PagoOrganizacion", resourceCulture);
            }
        }
        
        public static string Pais {
            get {
                return ResourceManager.GetString("Pais", resourceCulture);
            }
        }
        
        public static string Pantalla {
            get {
                return ResourceManager.GetString("Pantalla", resourceCulture);
            }
        }
        
        public static string PapeletaDeposito {
            get {
                return ResourceManager.GetString("PapeletaDeposito", resourceCulture);
            }
        }
        
        public static string Paralelo {
            get {
                return ResourceManager.GetString("Paralelo", resourceCulture);
            }
        }
        
        public static string ParaleloCupos {
            get {
                return ResourceManager.GetString("ParaleloCupos", resourceCulture);
            }
        }
        
        public static string ParaleloOfertado {
            get {
                return ResourceManager.GetString("ParaleloOfertado", resourceCulture);
            }
        }
        
        public static string Paralelos {
            get {
                return ResourceManager.GetString("Paralelos", resourceCulture);
            }
        }
        
        public static string ParalelosAsignados {
            get {
                return ResourceManager.GetString("ParalelosAsignados", resourceCulture);
            }
        }
        
        public static string ParalelosDocente {
            get {
                return ResourceManager.GetString("ParalelosDocente", resourceCulture);
            }
        }
        
        public static string ParalelosPeriodo {
            get {
                return ResourceManager.GetString("ParalelosPeriodo", resourceCulture);
            }
        }
        
        public static string ParalelosSinDocente {
            get {
                return ResourceManager.GetString("ParalelosSinDocente", resourceCulture);
            }
        }
        
        public static string Parametros {
            get {
                return ResourceManager.GetString("Parametros", resourceCulture);
            }
        }
        
        public static string ParametrosEscala {
            get {
                return ResourceManager.GetString("ParametrosEscala", resourceCulture);
            }
        }
        
        public static string ParametrosEvaluacion {
            get {
                return ResourceManager.GetString("ParametrosEvaluacion", resourceCulture);
            }
        }
        
        public static string ParametrosValidacion {
            get {
                return ResourceManager.GetString("ParametrosValidacion", resourceCulture);
            }
        }
        
        public static string Parentesco {
            get {
                return ResourceManager.GetString("Parentesco", resourceCulture);
            }
        }
        
        public static string Parroquia {
            get {
                return ResourceManager.GetString("Parroquia", resourceCulture);
            }
        }
        
        public static string Parte {
            get {
                return ResourceManager.GetString("Parte", resourceCulture);
            }
        }
        
        public static string Partes {
            get {
                return ResourceManager.GetString("Partes", resourceCulture);
            }
        }
        
        public static string PartesTutoriasHorarios {
            get {
                return ResourceManager.GetString("PartesTutoriasHorarios", resourceCulture);
            }
        }
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string Pendientes {
            get {
                return ResourceManager.GetString("Pendientes", resourceCulture);
            }
        }
        
        public static string Perfil {
            get {
                return ResourceManager.GetString("Perfil", resourceCulture);
            }
        }
        
        public static string PerfilProfesional {
            get {
                return ResourceManager.GetString("PerfilProfesional", resourceCulture);
            }
        }
        
        public static string Perido {
            get {
                return ResourceManager.GetString("Perido", resourceCulture);
            }
        }
        
        public static string PeridoAcademico {
            get {
                return ResourceManager.GetString("PeridoAcademico", resourceCulture);
            }
        }
        
        public static string Periodo {
            get {
                return ResourceManager.GetString("Periodo", resourceCulture);
            }
        }
        
        public static string PeriodoAcademico {
            get {
                return ResourceManager.GetString("PeriodoAcademico", resourceCulture);
            }
        }
        
        public static string PeriodoAcadémico {
            get {
                return ResourceManager.GetString("PeriodoAcadémico", resourceCulture);
            }
        }
        
        public static string PeriodoAcademicoAprobacion {
            get {
                return ResourceManager.GetString("PeriodoAcademicoAprobacion", resourceCulture);
            }
        }
        
        public static string PeriodoAcademicoVigente {
            get {
                return ResourceManager.GetString("PeriodoAcademicoVigente", resourceCulture);
            }
        }
        
        public static string PeriodoAuditoria {
            get {
                return ResourceManager.GetString("PeriodoAuditoria", resourceCulture);
            }
        }
        
        public static string PeriodoEstudios {
            get {
                return ResourceManager.GetString("PeriodoEstudios", resourceCulture);
            }
        }
        
        public static string PeriodoTiempo {
            get {
                return ResourceManager.GetString("PeriodoTiempo", resourceCulture);
            }
        }
        
        public static string Permisos {
            get {
                return ResourceManager.GetString("Permisos", resourceCulture);
            }
        }
        
        public static string Persona {
            get {
                return ResourceManager.GetString("Persona", resourceCulture);
            }
        }
        
        public static string PersonaAutorizada {
            get {
                return ResourceManager.GetString("PersonaAutorizada", resourceCulture);
            }
        }
        
        public static string Personalizable {
            get {
                return ResourceManager.GetString("Personalizable", resourceCulture);
            }
        }
        
        public static string Personalizado {
            get {
                return ResourceManager.GetString("Personalizado", resourceCulture);
            }
        }
        
        public static string PersonaReferencia {
            get {
                return ResourceManager.GetString("PersonaReferencia", resourceCulture);
            }
        }
        
        public static string Peticionario {
            get {
                return ResourceManager.GetString("Peticionario", resourceCulture);
            }
        }
        
        public static string Photo {
            get {
                return ResourceManager.GetString("Photo", resourceCulture);
            }
        }
        
        public static string Piso {
            get {
                return ResourceManager.GetString("Piso", resourceCulture);
            }
        }
        
        public static string PisoN {
            get {
                return ResourceManager.GetString("PisoN", resourceCulture);
            }
        }
        
        public static string PisosN {
            get {
                return ResourceManager.GetString("PisosN", resourceCulture);
            }
        }
        
        public static string Pizarra {
            get {
                return ResourceManager.GetString("Pizarra", resourceCulture);
            }
        }
        
        public static string Plan {
            get {
                return ResourceManager.GetString("Plan", resourceCulture);
            }
        }
        
        public static string PlandeEstudio {
            get {
                return ResourceManager.GetString("PlandeEstudio", resourceCulture);
            }
        }
        
        public static string PlanDescripcion {
            get {
                return ResourceManager.GetString("PlanDescripcion", resourceCulture);
            }
        }
        
        public static string PlanesEstudio {
            get {
                return ResourceManager.GetString("PlanesEstudio", resourceCulture);
            }
        }
        
        public static string PlanEstudio {
            get {
                return ResourceManager.GetString("PlanEstudio", resourceCulture);
            }
        }
        
        public static string PlanEstudioActivo {
            get {
                return ResourceManager.GetString("PlanEstudioActivo", resourceCulture);
            }
        }
        
        public static string PlanEstudioCodigoEmptyText {
            get {
                return ResourceManager.GetString("PlanEstudioCodigoEmptyText", resourceCulture);
            }
        }
        
        public static string PlanEstudioConfiguracionNueva {
            get {
                return ResourceManager.GetString("PlanEstudioConfiguracionNueva", resourceCulture);
            }
        }
        
        public static string PlanEstudioDatosGenerales {
            get {
                return ResourceManager.GetString("PlanEstudioDatosGenerales", resourceCulture);
            }
        }
        
        public static string PlanEstudioId {
            get {
                return ResourceManager.GetString("PlanEstudioId", resourceCulture);
            }
        }
        
        public static string PlanEstudioNombreEmptyText {
            get {
                return ResourceManager.GetString("PlanEstudioNombreEmptyText", resourceCulture);
            }
        }
        
        public static string PlanEstudioPensumEstudio {
            get {
                return ResourceManager.GetString("PlanEstudioPensumEstudio", resourceCulture);
            }
        }
        
        public static string PlanEstudioResumen {
            get {
                return ResourceManager.GetString("PlanEstudioResumen", resourceCulture);
            }
        }
        
        public static string PlanEstudios {
            get {
                return ResourceManager.GetString("PlanEstudios", resourceCulture);
            }
        }
        
        public static string Plantilla {
            get {
                return ResourceManager.GetString("Plantilla", resourceCulture);
            }
        }
        
        public static string PlantillaActividades {
            get {
                return ResourceManager.GetString("PlantillaActividades", resourceCulture);
            }
        }
        
        public static string PlantillaActividadesNumero {
            get {
                return ResourceManager.GetString("PlantillaActividadesNumero", resourceCulture);
            }
        }
        
        public static string PlantillaUtilizada {
            get {
                return ResourceManager.GetString("PlantillaUtilizada", resourceCulture);
            }
        }
        
        public static string Plazos {
            get {
                return ResourceManager.GetString("Plazos", resourceCulture);
            }
        }
        
        public static string PonerRecursoBuscar {
            get {
                return ResourceManager.GetString("PonerRecursoBuscar", resourceCulture);
            }
        }
        
        public static string PorAprobar {
            get {
                return ResourceManager.GetString("PorAprobar", resourceCulture);
            }
        }
        
        public static string PorAsignacionDirectaEstudiante {
            get {
                return ResourceManager.GetString("PorAsignacionDirectaEstudiante", resourceCulture);
            }
        }
        
        public static string Porcentaje {
            get {
                return ResourceManager.GetString("Porcentaje", resourceCulture);
            }
        }
        
        public static string Porcentajedediscapacidad {
            get {
                return ResourceManager.GetString("Porcentajedediscapacidad", resourceCulture);
            }
        }
        
        public static string PorCiento {
            get {
                return ResourceManager.GetString("PorCiento", resourceCulture);
            }
        }
        
        public static string Porfavorseleccionperiodoacademicoregistrarsolicitud {
            get {
                return ResourceManager.GetString("Porfavorseleccionperiodoacademicoregistrarsolicitud", resourceCulture);
            }
        }
        
        public static string PorReglaCalculo {
            get {
                return ResourceManager.GetString("PorReglaCalculo", resourceCulture);
            }
        }
        
        public static string PorReglaNegocio {
            get {
                return ResourceManager.GetString("PorReglaNegocio", resourceCulture);
            }
        }
        
        public static string Postulantes {
            get {
                return ResourceManager.GetString("Postulantes", resourceCulture);
            }
        }
        
        public static string Preestablecido {
            get {
                return ResourceManager.GetString("Preestablecido", resourceCulture);
            }
        }
        
        public static string Pregunta {
            get {
                return ResourceManager.GetString("Pregunta", resourceCulture);
            }
        }
        
        public static string PreguntaRegistrarCentros {
            get {
                return ResourceManager.GetString("PreguntaRegistrarCentros", resourceCulture);
            }
        }
        
        public static string Prestada {
            get {
                return ResourceManager.GetString("Prestada", resourceCulture);
            }
        }
        
        public static string PrimerApellido {
            get {
                return ResourceManager.GetString("PrimerApellido", resourceCulture);
            }
        }
        
        public static string PrimerNombre {
            get {
                return ResourceManager.GetString("PrimerNombre", resourceCulture);
            }
        }
        
        public static string Primero {
            get {
                return ResourceManager.GetString("Primero", resourceCulture);
            }
        }
        
        public static string Principal {
            get {
                return ResourceManager.GetString("Principal", resourceCulture);
            }
        }
        
        public static string PrincipalTitulo {
            get {
                return ResourceManager.GetString("PrincipalTitulo", resourceCulture);
            }
        }
        
        public static string Prioridad {
            get {
                return ResourceManager.GetString("Prioridad", resourceCulture);
            }
        }
        
        public static string Procede {
            get {
                return ResourceManager.GetString("Procede", resourceCulture);
            }
        }
        
        public static string ProcedenciaEstudiante {
            get {
                return ResourceManager.GetString("ProcedenciaEstudiante", resourceCulture);
            }
        }
        
        public static string Procesar {
            get {
                return ResourceManager.GetString("Procesar", resourceCulture);
            }
        }
        
        public static string ProcesoAcademico {
            get {
                return ResourceManager.GetString("ProcesoAcademico", resourceCulture);
            }
        }
        
        public static string ProcesoBacth {
            get {
                return ResourceManager.GetString("ProcesoBacth", resourceCulture);
            }
        }
        
        public static string ProcesoBatchClase {
            get {
                return ResourceManager.GetString("ProcesoBatchClase", resourceCulture);
            }
        }
        
        public static string ProcesoBatchDll {
            get {
                return ResourceManager.GetString("ProcesoBatchDll", resourceCulture);
            }
        }
        
        public static string ProcesoBatchMetodo {
            get {
                return ResourceManager.GetString("ProcesoBatchMetodo", resourceCulture);
            }
        }
        
        public static string ProcesoNoDefinido {
            get {
                return ResourceManager.GetString("ProcesoNoDefinido", resourceCulture);
            }
        }
        
        public static string ProcesoValidacion {
            get {
                return ResourceManager.GetString("ProcesoValidacion", resourceCulture);
            }
        }
        
        public static string Profesion {
            get {
                return ResourceManager.GetString("Profesion", resourceCulture);
            }
        }
        
        public static string ProfesionPrincipal {
            get {
                return ResourceManager.GetString("ProfesionPrincipal", resourceCulture);
            }
        }
        
        public static string ProfesionSecundaria {
            get {
                return ResourceManager.GetString("ProfesionSecundaria", resourceCulture);
            }
        }
        
        public static string Programa {
            get {
                return ResourceManager.GetString("Programa", resourceCulture);
            }
        }
        
        public static string ProgramaAcademico {
            get {
                return ResourceManager.GetString("ProgramaAcademico", resourceCulture);
            }
        }
        
        public static string ProgramaAcademicoCodigo {
            get {
                return ResourceManager.GetString("ProgramaAcademicoCodigo", resourceCulture);
            }
        }
        
        public static string ProgramaAcademicoOfertado {
            get {
                return ResourceManager.GetString("ProgramaAcademicoOfertado", resourceCulture);
            }
        }
        
        public static string ProgramaAcademicosOfertados {
            get {
                return ResourceManager.GetString("ProgramaAcademicosOfertados", resourceCulture);
            }
        }
        
        public static string ProgramaFormativo {
            get {
                return ResourceManager.GetString("ProgramaFormativo", resourceCulture);
            }
        }
        
        public static string ProgramaResponsable {
            get {
                return ResourceManager.GetString("ProgramaResponsable", resourceCulture);
            }
        }
        
        public static string ProgramasAcademicos {
            get {
                return ResourceManager.GetString("ProgramasAcademicos", resourceCulture);
            }
        }
        
        public static string Progreso {
            get {
                return ResourceManager.GetString("Progreso", resourceCulture);
            }
        }
        
        public static string Propia {
            get {
                return ResourceManager.GetString("Propia", resourceCulture);
            }
        }
        
        public static string PropiedadesDinamicas {
            get {
                return ResourceManager.GetString("PropiedadesDinamicas", resourceCulture);
            }
        }
        
        public static string ProporcioneSiguienteInformacion {
            get {
                return ResourceManager.GetString("ProporcioneSiguienteInformacion", resourceCulture);
            }
        }
        
        public static string Provincia {
            get {
                return ResourceManager.GetString("Provincia", resourceCulture);
            }
        }
        
        public static string Proyector {
            get {
                return ResourceManager.GetString("Proyector", resourceCulture);
            }
        }
        
        public static string ProyectoTitulacion {
            get {
                return ResourceManager.GetString("ProyectoTitulacion", resourceCulture);
            }
        }
        
        public static string Pruebas {
            get {
                return ResourceManager.GetString("Pruebas", resourceCulture);
            }
        }
        
        public static string Pulsar {
            get {
                return ResourceManager.GetString("Pulsar", resourceCulture);
            }
        }
        
        public static string PuntajeGrado {
            get {
                return ResourceManager.GetString("PuntajeGrado", resourceCulture);
            }
        }
        
        public static string PuntajeMaximo {
            get {
                return ResourceManager.GetString("PuntajeMaximo", resourceCulture);
            }
        }
        
        public static string PuntajeMinimo {
            get {
                return ResourceManager.GetString("PuntajeMinimo", resourceCulture);
            }
        }
        
        public static string Quitar {
            get {
                return ResourceManager.GetString("Quitar", resourceCulture);
            }
        }
        
        public static string QuitarActividad {
            get {
                return ResourceManager.GetString("QuitarActividad", resourceCulture);
            }
        }
        
        public static string QuitarServicios {
            get {
                return ResourceManager.GetString("QuitarServicios", resourceCulture);
            }
        }
        
        public static string QuitarTodos {
            get {
                return ResourceManager.GetString("QuitarTodos", resourceCulture);
            }
        }
        
        public static string QuitarToolTip {
            get {
                return ResourceManager.GetString("QuitarToolTip", resourceCulture);
            }
        }
        
        public static string Rango {
            get {
                return ResourceManager.GetString("Rango", resourceCulture);
            }
        }
        
        public static string RangoIngMensuales {
            get {
                return ResourceManager.GetString("RangoIngMensuales", resourceCulture);
            }
        }
        
        public static string RangoMaximo {
            get {
                return ResourceManager.GetString("RangoMaximo", resourceCulture);
            }
        }
        
        public static string RangoMinimo {
            get {
                return ResourceManager.GetString("RangoMinimo", resourceCulture);
            }
        }
        
        public static string Rangos {
            get {
                return ResourceManager.GetString("Rangos", resourceCulture);
            }
        }
        
        public static string Razon {
            get {
                return ResourceManager.GetString("Razon", resourceCulture);
            }
        }
        
        public static string RazonEliminacion {
            get {
                return ResourceManager.GetString("RazonEliminacion", resourceCulture);
            }
        }
        
        public static string RazonImpedimento {
            get {
                return ResourceManager.GetString("RazonImpedimento", resourceCulture);
            }
        }
        
        public static string RazonParaElimnar {
            get {
                return ResourceManager.GetString("RazonParaElimnar", resourceCulture);
            }
        }
        
        public static string Referencia {
            get {
                return ResourceManager.GetString("Referencia", resourceCulture);
            }
        }
        
        public static string ResponsableOferta {
            get {
                return ResourceManager.GetString("ResponsableOferta", resourceCulture);
            }
        }
        
        public static string Sede {
            get {
                return ResourceManager.GetString("Sede", resourceCulture);
            }
        }
        
        public static string SegundoNombre {
            get {
                return ResourceManager.GetString("SegundoNombre", resourceCulture);
            }
        }
        
        public static string SeleccioneItems {
            get {
                return ResourceManager.GetString("SeleccioneItems", resourceCulture);
            }
        }
        
        public static string Si {
            get {
                return ResourceManager.GetString("Si", resourceCulture);
            }
        }
        
        public static string SistemaEstudio {
            get {
                return ResourceManager.GetString("SistemaEstudio", resourceCulture);
            }
        }
        
        public static string Telefono {
            get {
                return ResourceManager.GetString("Telefono", resourceCulture);
            }
        }
        
        public static string Tipo {
            get {
                return ResourceManager.GetString("Tipo", resourceCulture);
            }
        }
        
        public static string TipoEmpleo {
            get {
                return ResourceManager.GetString("TipoEmpleo", resourceCulture);
            }
        }
    }
}
