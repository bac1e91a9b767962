#region Referencias

using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;

#endregion

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene los codigos de las funcionalidades.
    /// </summary>
    public static class CodigosFuncionalidades
    {
        #region Constantes
        /// <summary>
        /// Functionality codes are plain strings used for permissions and lookups; changing one
        /// breaks every stored reference to the old value.
        /// </summary>
        public const string PERFIL_USUARIO_SERVICIOS_ONLINE = "PERFILUSUSESONL";

        #region Tramites en Línea
        public const string SOLICITUD_TRAMITE_ONLINE = "SOLTRAMONLINE";
        /// <summary>
        /// The *_HEIGHT constants are integers kept alongside the codes, not functionality codes
        /// themselves.
        /// </summary>
        public const int SOLICITUD_TRAMITE_ONLINE_HEIGHT = 660;

        #endregion


        /// <summary>
        /// Codigo para la funcionalidad de solicitud de trámites académicos.
        /// </summary>
        public const string SOLICITUD_TRAMITE_ACADEMICOS = "SOLTRAMACAD";

        /// <summary>
        /// Código para la funcionalidad de administración de solicitudes de tramites académicos.
        /// </summary>
        public const string ADMINISTRACION_SOLICITUD_TRAMITE_ACADEMICOS = "ADMSOLTRAMACAD";

        /// <summary>
        /// Codigo para la funcionalidad de responsables de trámites académicos.
        /// </summary>
        public const string RESPONSABLES_TRAMITE_ACADEMICOS = "RESPTRAMACAD";

        /// <summary>
        /// Reporte detallado de los trámites académicos.
        /// </summary>
        public const string REPORTE_TRAMITE_ACADEMICO = "RPTTRAMITEACAD";

        /// <summary>
        /// Code for the online user registration functionality.
        /// </summary>
        public const string REGISTRO_USUARIO_ONLINE = "REGUSUONLINE";

        #region Funcionalidades SES ONLINE


        /// <summary>
        /// The code REGMATONLINE differs from the constant name; look up by value when searching
        /// for uses.
        /// </summary>
        public const string MATRICULA_SES_ONLINE = "REGMATONLINE";
        /// <summary>
        /// Height values for the online pages; four of them have no code constant of their own
        /// here.
        /// </summary>
        public const int MATRICULA_SES_ONLINE_HEIGHT = 750;
        public const int EXPEDIENTE_SES_ONLINE_HEIGHT = 750;
        public const int CONSULTA_NOTAS_ONLINE_HEIGHT = 780;
        public const int CONSULTA_HORARIOS_ONLINE_HEIGHT = 780;

        /// <summary>
        /// Code for the main online front page.
        /// </summary>
        public const string FRONTAL_PRINCIPAL_SES_ONLINE = "FRONPRINCIPAL";
        public const int FRONTAL_PRINCIPAL_SES_ONLINE_HEIGHT = 750;

        /// <summary>
        /// Code for the online password reset functionality.
        /// </summary>
        public const string RESETEO_CLAVE_SES_ONLINE = "RESETEOCLAVE";

        /// <summary>
        /// Grade queries have separate codes for the standard view and the HTML view.
        /// </summary>
        public const string CONSULTA_NOTAS = "CONSNOTAONLNE";
        public const string CONSULTA_NOTAS_HTML = "CONSNOTAHTML";

        /// <summary>
        /// Code for the schedule query in HTML form.
        /// </summary>
        public const string CONSULTA_HORARIOS_HTML = "CONSHORHTML";

        /// <summary>
        /// Code for the online record functionality.
        /// </summary>
        public const string EXPEDIENTE_SERVICIOS_EN_LINEA = "EXPSERENLINS";
        

        /// <summary>
        /// Code for the online material sheet.
        /// </summary>
        public const string HOJA_MATERIAL_SES_LINEA= "HOJAMATERI";	

        /// <summary>
        /// Code for the online academic record.
        /// </summary>
        public const string REGISTRO_ACDEMICO_EN_LINEA = "REGACADEMISES";		

        /// <summary>
        /// Report codes for the online services, each with its own permission code.
        /// </summary>
        public const string RESUMEN_MATRICULAS_EN_LINEA = "RPTRESMATSES";
        public const string RESUMEN_RECONOCI_ESTUD_EN_LINEA= "RPTRECESTSES";
        public const string REPORTE_REQUISITOS_ESTUD_EN_LINEA = "RPTREQUESES";
        public const string REPORTE_AUTORIZACIONES_ESTUD_EN_LINEA ="RPTAUTORI";
        public const string REPORTE_IMPEDIMENTOS_ACAD_ESTUD_EN_LINEA = "RPTIMPACADE";
        public const string REPORTE_DOCUMENTOS_ACADLEG_ESTUD_EN_LINEA = "RPTDOCULEGA";
        #endregion

        /// <summary>
        /// Autorizaciones por tipo
        /// </summary>
        public const string REPORTE_AUTORIZACIONES_POR_TIPO = "RPTAUTPORTIP";

        /// <summary>
        /// Listado de autorizaciones por tipo
        /// </summary>
        public const string LISTADO_AUTORIZACIONES_POR_TIPO = "AUTPORTIP";

        /// <summary>
        /// Autorización anulación matricula académica que corresponden al estuiante para las asignaturas 
        /// de su matrícula.
        /// </summary>
        public const string AUTORIZACION_ANULACION_MATRICULA_ACADEMICA = "AFAUTORAMA";

        /// <summary>
        /// Autorización anulación matricula de componentes educativos que corresponden al estuiante para las asignaturas 
        /// de su matrícula.
        /// </summary>
        public const string AUTORIZACION_ANULACION_COMPONENTES_EDUCATIVOS_MATRICULADOS = "AFAUTORAMAC";

        /// <summary>
        /// Autorización por no haber seleccionado centro universitario definitivo en eros.
        /// </summary>
        public const string AUTORIZACION_CAMBIO_CENTRO_DEFINITIVO = "AFAUTORCCE";

        /// <summary>
        /// Code for authorizations related to impediments.
        /// </summary>
        public const string AUTORIZACION_IMPEDIMENTOS = "AFAUTORAMAU";

        /// <summary>
        /// Autorización matrícula de componentes educativos que no pueden matricular en su potencial.
        /// </summary>
        public const string AUTORIZACION_MATRÍCULA_COMPONENTES_FUERA_POTENCIAL = "AFAUTORFPO";

        /// <summary>
        /// Autorizacion matrícula componentes educativos sin cupo.
        /// </summary>
        public const string AUTORIZACION_MATRÍCULA_COMPONENTES_EDUCATIVOS_SIN_CUPO = "AFAUTORSCU";

        /// <summary>
        /// Autorización matrícula componentes educativos cruce de horario.
        /// </summary>
        public const string AUTORIZACION_MATRÍCULA_COMPONENTES_CRUCE_HORARIO = "AFAUTORCHO";

        /// <summary>
        /// Autorizacion para matriculas fuera
        /// </summary>
        public const string AUTORIZACION_MATRICULA_PROGRAMA_ACADEMICO = "AFAUTORMPR";

        /// <summary>
        /// Autorización para matrículas fuera de periodo.
        /// </summary>
        public const string AUTORIZACION_MATRICULA_FUERA_PERIODO = "AFAUTORFPE";

        /// <summary>
        /// Código para la funcionalidad  de autorización de ingreso de notas fuera de periodo de ingreso.
        /// </summary>
        public const string AUTORIZACION_INGRESO_NOTAS = "AUTINGNOTAS";

        /// <summary>
        /// Code for requests to enter results.
        /// </summary>
        public const string SOLICITUD_INGRESO_RESULTADOS = "SOLINGRESULT";

        /// <summary>
        /// autorización
        /// </summary>
        public const string AUTORIZACIONES_INGRESO_NOTAS = "AFAUTINGRES";

        /// <summary>
        /// autorización para matrícula de mas creditos que le corresponden
        /// </summary>
        public const string AUTORIZACION_MATRICULA_MAS_COE_CREDITOS = "ABRIPOMAT";

        /// <summary>
        /// Acceso a la funcionalidad que registra las configuraciones de matrícula.
        /// </summary>
        public const string MATRICULA_ADMINISTRACION_CONFIGURACIONES_DE_MATRICULA = "CONFIGMATRIC";

        /// <summary>
        /// Acceso a la funcionalidad que registra las solicitudes de matrícula.
        /// </summary>
        public const string MATRICULA_REGISTRAR_SOLICITUDES_MATRICULA = "SOLMAT";

        /// <summary>
        /// Acceso a la funcionalidad que registra las aprobaciones de las solicitudes de matrícula.
        /// </summary>
        public const string MATRICULA_ADMINSTRACION_SOLICITUDES_MATRICULA = "LISTMAT";

        /// <summary>
        /// Acceso a la funcionalidad que permite registrar las matrículas académicas.
        /// </summary>
        public const string MATRICULA_ADMINISTRACION_MATRICULAS_ACADEMICAS = "LISTMATACAD";

        /// <summary>
        /// Acceso a la funcionalidad que consulta los matriculados. Anteriormente llamada componentes por periodo.
        /// </summary>
        public const string MATRICULA_ADMINISTRACION_MATICULADOS_PERIODO_ACADEMICO = "CONSULCOMPO";

        /// <summary>
        /// Permite acceder a la funcionalidad de enrolamiento.
        /// </summary>
        public const string MATRICULA_ENROLAMIENTO = "ENROLAMEINTO";

        /// <summary>
        /// Reporte de Matriculas/Jornada
        /// </summary>
        public const string MATRICULA_REPORTE_MAT_JORNADA = "REPMATJORN";

        /// <summary>
        /// Matriculas Jornada
        /// </summary>
        public const string MATRICULA_MAT_JORNADA = "MATJORN";

        /// <summary>
        /// Reporte solicitudes de matrícula registradas.
        /// </summary>
        public const string MATRICULA_REPORTE_SOL_MAT_REG = "REPSOLMATREG";

        /// <summary>
        /// Reporte matrículas registradas.
        /// </summary>
        public const string MATRICULA_REPORTE_MAT_REG = "REPORMATREG";

        /// <summary>
        /// Solicitudes de Matrículas Registradas
        /// </summary>
        public const string MATRICULA_SOL_MAT_REG = "SOLMATREG";

        /// <summary>
        /// Matrículas Registradas
        /// </summary>
        public const string MATRICULA_MAT_REGISTRADAS = "MATREG";

        /// <summary>
        /// Acceso al reporte de planificación de matrícula.
        /// </summary>
        public const string MATRICULA_REPORTE_SOLICITUD_MATRICULA = "REPORSOLMATR";

        /// <summary>
        /// Acceso al reporte de matrícula académica.
        /// </summary>
        public const string MATRICULA_REPORTE_MATRICULA_ACADEMICA = "REPORMATRACAD";

        /// <summary>
        /// Funcionalidad para el acceso al reporte de asignación de claves de acceso a la aula.
        /// </summary>
        public const string MATRICULA_REPORTE_CLAVE_EVA = "REPUSRCLAEVA";

        /// <summary>
        /// Reporte de Matricula->impedimento
        /// </summary>
        public const string MATRICULA_REPORTE_MATRICULA_IMPEDIMETOS = "REPMATIMPE";

        /// <summary>
        /// Acceso al reporte de actas de matriculados.
        /// </summary>
        public const string MATRICULA_REPORTE_ACTA_MATRICULADOS = "REPACTMAT";

        /// <summary>
        /// Acceso a la funcionalidad de actas de matriculados.
        /// </summary>
        public const string MATRICULA_ACTA_MATRICULADOS = "ACTMAT";

        /// <summary>
        /// Reporte requisitos para los matriculados.
        /// </summary>
        public const string MATRICULA_REPORTE_REQ_MATRICULADOS = "REPREQUIMAT";

        /// <summary>
        /// Reporte de pendientes de pago.
        /// </summary>
        public const string MATRICULA_REPORTE_PEND_PAGOS = "REPPENPAG";

        #region CODIGOS FUNCIONALIDADES COMP EDUCATIVOS Y ESTRUCTURAS CURRICULARES

        /// <summary>
        /// Codes for educational component administration, configuration, and integrated,
        /// equivalent and common components.
        /// </summary>
        public const string COMPONENTE_EDUCATIVO_ADMINISTRACION_COMPONENTE_EDUCATIVO = "COMPEDU";

        public const string COMPONENTE_EDUCATIVO_CONFIGURACION_COMPONENTE_EDUCATIVO = "CONFCOMPEDU";

        public const string COMPONENTE_EDUCATIVO_ADMINISTRACION_COMPONETES_INTEGRADOS = "CONFCOEINT";

        public const string COMPONENTE_EDUCATIVO_ADMINISTRACION_COMPONETES_EQUIVALENTES = "CONFCOEQUI";

        public const string COMPONENTE_EDUCATIVO_ADMINISTRACION_COMPONETES_COMUNES = "ADMCOECOMU";
        #endregion

        #region CODIGOS FUNCIONALIDADES PROCESO

        /// <summary>
        /// Codes for process configuration: support groups, requirements, buildings and training
        /// axes.
        /// </summary>
        public const string CONFIGURACION_PROCESO_ADMINSTRACION_GRUPOS_APOYO = "ORGAPO";

        public const string CONFIGURACION_PROCESO_ADMINISTRACION_REQUISITO = "REQUISITO";

        public const string CONFIGURACION_PROCESO_EDIFICIOS = "EDIFICIOS";
        
        public const string CONFIGURACION_PROCESO_ADMINISTRACION_EJES_FORMACION = "EJEFOR";



        #endregion

        #region CODIGO FUNCIONALIDAD SISTEMA

        /// <summary>
        /// Administración de períodos académicos.
        /// </summary>
        public const string CONFIGURACION_SISTEMA_ADMINISTRACION_PERIODOS_ACADEMICOS = "CFSPRAC";

        /// <summary>
        /// Planificación de servicios académicos.
        /// </summary>
        public const string CONFIGURACION_SISTEMA_PLANIFICACION_SERVICIOS_ACADEMICOS = "CFSPLSER";

        /// <summary>
        /// Administración de configuración de auditoría.
        /// </summary>
        public const string CONFIGURACION_SISTEMA_CONFIGURACION_AUDITORIA = "CONFAUDIT";
        #endregion

        /// <summary>
        /// Administración de estructuras curriculares
        /// </summary>
        public const string ESTRUCTURA_CURRICULA_ADMINISTRACIONS_ESTRUCTURA_CURRICULA = "ESTCURR";

        #region CODIGOS FUNCIONALIDAD EXPEDIENTE ESTUDIANTIL


        /// <summary>
        /// Funcionalidad de (ADMIN. EXPEDIENTE)
        /// </summary>
        public const string EXPEDIENTE_ESTUDIANTIL_EXPEDIENTE = "ADMINEXPEDES";

        /// <summary>
        /// Funcionalidad de (ADMIN. PERSONA)
        /// </summary>
        public const string EXPEDIENTE_ESTUDIANTIL_ADMINISTRACION_PERSONA = "ADMINPERSO";

        /// <summary>
        /// Funcionalidad de (REPORTE EXPEDIENTE ACADEMICO)
        /// </summary>
        public const string EXPEDIENTE_ESTUDIANTIL_REPORTES_EXPEDIENTE_ACADEMICO = "REPOREXPACAD";

        /// <summary>
        /// Funcionalidad de (FICHA ESTUDIANTE)
        /// </summary>
        public const string EXPEDIENTE_ESTUDIANTIL_FICHA_ESTUDIANTE = "FICHAESTUDEXP";

        /// <summary>
        /// Funcionalidad de (REGISTRO ACADEMICO)
        /// </summary>
        public const string EXPEDIENTE_ESTUDIANTIL_REGISTRO_ACADEMICO = "REGACADEXP";
        #endregion

        #region CODIGOS FUNCIONALIDAD NOTAS Y ASISTENCIAS

        /// <summary>
        /// Administrar esquemas de evaluación.
        /// </summary>
        public const string NOTAS_ASISTENCIAS_ADMINSTRAR_ESQUEMA_EVALUACION = "ADMESQMEVAL";

        /// <summary>
        /// Administración de tipos de información y valores posibles.
        /// </summary>
        public const string NOTAS_ASISTENCIAS_TIPOS_INFORMACION = "ADMTIPOSINF";

        /// <summary>
        /// Administración de tipos de datos personalizados.
        /// </summary>
        public const string NOTAS_ASISTENCIAS_TIPOS_DATOS_PERSONALIZADOS = "ADMTIPOPER";

        /// <summary>
        /// Administrar los sistemas de acreditación.
        /// </summary>
        public const string NOTAS_ASISTENCIAS_ADMINISTRAR_SISTEMAS_ACREDITACION = "ADMSISTACRED";

        #endregion

        #region CODIGOS FUNCIONALIDAD EVALUACION

        /// <summary>
        /// Administrar sistemas de evaluación.
        /// </summary>
        public const string EVALUACION_ADMINISTRAR_SISTEMAS_EVALUACION = "ADMSISTEVA";
        /// <summary>
        /// Registro de los resultados de los componentes educativos.
        /// </summary>
        public const string GENERACION_MATRIZ_INGRESO_RESULTADOS = "GENMAINGRES";

        /// <summary>
        /// Administrar responsables de los resultados.
        /// </summary>
        public const string ADMINISTRAR_RESPONSABLE_INGRESO_RESULTADOS = "ADMRESPINGRES";
        /// <summary>
        /// Funcionalidad de consulta de notas de los estudiantes de un
        /// Colegio Académico de un Ofd Presencial o a distancia y de
        /// un periodo académico
        /// </summary>
        public const string EVALUACION_CONSULTA_RESULTADOS_GRUPAL = "EVACONSRESGRU";

        /// <summary>
        /// Funcionalidad de consulta de eocentes de los estudiantes de un
        /// Colegio Académico de un Ofd Presencial o a distancia y de
        /// un periodo académico
        /// </summary>
        public const string EVALUACION_CONSULTA_RESULTADOS_DOCENTE = "EVACONSRESDOC";

        /// <summary>
        /// Funcionalidad de consulta de horarios y horas contacto de los estudiantes de un
        /// Colegio Académico de un Ofd Presencial o a distancia y de
        /// un periodo académico
        /// </summary>
        public const string EVALUACION_CONSULTA_HORARIOS_SECRETARIA = "EVACONSHORSEC";
        #endregion

        #region CODIGOS FUNCIONALIDAD ESQUEMAS DE EVALUACION

        /// <summary>
        /// Escalas de valoración cualitativa
        /// </summary>
        public const string ESCALAS_VALORACION_CUALITATIVA = "ADMESCVALCUA";

        #endregion

        #region CODIGOS FUNCIONALIDAD SERVICIOS

        /// <summary>
        /// Ingreso de notas para historial académico, consulta de alumnos, docentes
        /// y de secretaria.
        /// </summary>
        public const string SERVICIO_INGRESO_RESULTADOS = "SERINGRES";

        #endregion

         #region CODIGOS FUNCIONALIDAD Publicacion
        /// <summary>
        /// Publicacion de notas
        /// </summary>
        public const string PUBLICACION_NOTAS_CA = "PUBLINOTASCA";

        #endregion
        /// <summary>
        /// Funcionalidad identificador de la funcionalidad que permite 
        /// actualizar el pago de un estudiante en el sistema
        /// </summary>
        public const string FINANCIERO_ACTUALIZAR_PAGO = "ACTPAGO";

        #region CODIGOS FUNCIONALIDAD IMPEDIMENTOS
        /// <summary>
        /// Impedimentos que privaban del derecho a un determinado trámite,
        /// servicio por razones de índole: Académico, económico,
        /// Social, o administrativo.
        /// </summary>
        public const string IMPEDIMENTOS_ADMININSTRACION_IMPEDIMENTOS = "ADMISIMPEID";

        /// <summary>
        /// Tipos de impedimentos.
        /// Tipo de sentencia por razones de índole: académico,
        /// Económico, social, o administrativo.
        /// </summary>
        public const string IMPEDIMENTOS_ADMINISTRACION_TIPOS_IMPEDIMENTOS = "ADMTIPIMPEID";
        #endregion

        #region CODIGOS FUNCIONALIDAD CERTIFICACIONES
        /// <summary>
        /// Código de la funcionalidad de certificaciones:
        /// Permite recuperar el estudiante cada vez que se solicite una 
        /// certificación de diferente índole.
        /// </summary>
        public const string ADMINISTRAR_CERTIFICACIONES = "ADMCERTIF";
        /// <summary>
        /// Código de la funcionalidad de certificaciones:
        /// Reporte de las certificaciones que fueron otorgadas,
        /// recuperando los datos completos del estudiante (una vez generadas
        /// las mismas).
        /// </summary>
        public const string CERTIFICACIONES_REPORTE = "REPORCERTIF";
        #endregion


        #region CODIGOS FUNCIONALIDAD MATERIAL BIBLIOGRAFICO

        /// <summary>
        /// Código de la funcionabilidad  que sirve para entregar o devolver los materiales bibliográficos.
        /// </summary>
        public const string MATERIAL_BIBLIOGRAFICO_ENTREGA_DEVOLUCION = "LISTMATMAT";

        /// <summary>
        /// Código para la funcionalidad de material bibliográfico.
        /// </summary>
        public const string MATERIAL_BIBLIOGRAFICO_REPORTE_MATERIAL = "REPLISTMATBIB";
        #endregion CODIGOS FUNCIONALIDAD MATERIAL BIBLIOGRAFICO

        /// <summary>
        /// Opciones de los reportes del Expediente SES.
        /// </summary>
        public const string OPCIONES_REPORTES_EXPEDIENTE_SES = "OPRPTEXPSE";

        /// <summary>
        /// Código de la funcionalidad que permite la inscripción de libros digitales.
        /// </summary>
        public const string INSCRIPCION_LIBROS_DIGITALES = "INSLIBRODIGITAL";


        #region Codigos FUnciondidad Oferta Academica
        /// <summary>
        /// Código de la funcionalidad para la administración de la oferta académica
        /// del OFD.
        /// </summary>
        public const string OFERTA_ACADEMICA_ADMINISTRACION = "OFERTAACAD";

        /// <summary>
        /// Code for the lecturer schedule functionality.
        /// </summary>
        public const string HORARIOS_DOCENTE = "HORARIODOCENTE";

        /// <summary>
        /// Code for the student schedule functionality.
        /// </summary>
        public const string HORARIOS_ESTUDIANTE = "HORARIOESTUD";
        /// <summary>
        /// Reporte de los componentes educativos ofertados por
        /// responsable de la oferta en un determinado periodo.
        /// </summary>
        public const string REPORTE_COES_OFERTADOS_POR_RESP = "REPCOESOFERESP";

        #endregion

        #region Codigos Funcionalidad para la administrar los programas
        /// <summary>
        /// Codes for administering academic programs and training programs.
        /// </summary>
        public const string PROGRAMA_ACADEMICO_ADMINISTRACION_PROGRAMA = "PROGACAD";
        public const string PROGRAMA_FORMATIVO_ADMINISTRACION = "PROGFORMATIV";
        #endregion

        #region Codigos funcionalidad de Estudio Reconocimiento
        /// <summary>
        /// Tipos de reconocimiento.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_ADMINISTRACION_TIPOS_RECONOCIMIENTO = "ESTRECTIPO";

        /// <summary>
        /// Configuraciones de los subtipos de reconocimientos.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_ADMINISTRACIO_SUBTIPOS_RECONOCIMIENTO = "ERSUBTIPO";

        /// <summary>
        /// Administrar las configuraciones de los programas académicos para el reconocimiento.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_ADMINISTACION_CONFIGURACIONES_PROGRAMA_ACADEMICO = "ACPA";

        /// <summary>
        /// Administración de las solicitudes de los reconocimientos.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_ADMINISTRACION_SOLICITUDES_RECONOCIMIENTO_ESTUDIO = "ERSOL";

        /// <summary>
        /// Proceso donde se realiza el registro del resultado de la evaluación del reconocimiento.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_EVALUACION_RECONOCIMIENTO_ESTUDIO = "REGRESULTADO";

        /// <summary>
        /// Proceso que se realiza para cobrar el servicio de impartir los resultados de la evaluación.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_SOLICITAR_COBRO_RESULTADOS = "PAGRESULTADO";

        /// <summary>
        /// Reporte de las solicitudes del reconocimiento de estudio.
        /// </summary>
        public const string RECONOCIMIENTO_ESTUDIO_REPORTES_SOLICITUD_RECONOCIMIENTO = "REPORSOLREC";

        /// <summary>
        /// Opción Impresión de Reporte de Resultados - Parcial
        /// </summary>
        public const string RES_OFD_REPORTE_PARCIAL = "REPORRESULTADOS";
        /// <summary>
        /// Opción Impresión de Reporte de Resultados - Total
        /// </summary>
        public const string RES_OFD_REPORTE_TOTAL = "REPORRESULTPARC";
       
        #endregion

      

        /// <summary>
        /// Funcionalidad para la consulta de resultados en línea
        /// </summary>
        public const string ADMINISTRAR_CONSULTA_RESULTADOS = "ADMCONRESUL";

        /// <summary>
        /// Report code for results entry authorizations.
        /// </summary>
        public const string AUTORIZACIONES_ING_RES_RPT = "RPTAUTINGRES";

        /// <summary>
        /// Report code for the automatic assignment summary.
        /// </summary>
        public const string RESUMEN_ASIGN_AUTOM_RPT = "RPTRESASIGAUT";

        #region SEGURIDAD
        /// <summary>
        /// Seguridad Autenticación Entidad
        /// </summary>
        public const string SEGURIDAD_ADMINISTRACION_CUENTAS_USUARIO = "SERCUENTAUSER";
        /// <summary>
        /// Seguridad Administración de Permisos.
        /// </summary>
        public const string SEGURIDAD_ADMINISTRACION_PERMISOS = "PERMISOS";
        /// <summary>
        /// Seguridad Administración del usuario.
        /// </summary>
        public const string SEGURIDAD_ADMINISTRACION_USUARIOS = "USUARIOS";
        /// <summary>
        /// administración del Rol.
        /// </summary>
        public const string SEGURIDAD_ADMINISTRACION_ROLES = "ROLES";
        /// <summary>
        /// Página Principal
        /// </summary>
        public const string SEGURIDAD_PAGINA_PRINCIPAL = "PRINCIPALPAGE";
        /// <summary>
        /// Code for user management.
        /// </summary>
        public const string USUARIOS_GESTION_USUARIOS = "GESTIONUSUARIO";
        #endregion

        /// <summary>
        /// Administración del sistema de estudio.
        /// </summary>
        public const string SISTEMA_ESTUDIO_ADMINISTRACION_SISTEMA_ESTUDIO = "SISEST";

        /// <summary>
        /// Configuración las formas de selección. Así también como las acciones de estas.
        /// </summary>
        public const string SISTEMA_ESTUDIO_CONFIGURACION_FORMAS_SELECCION = "FORMASELECC";

        /// <summary>
        /// Formas de aprobación del sistema de estudio.
        /// </summary>
        public const string SISTEMA_ESTUDIO_FORMAS_APROBACION = "FORMAPROBACIO";

        /// <summary>
        ///  Definición de organizaciones estructurales.
        /// </summary>
        public const string DEFINICION_ORGANIZACION_ESTR = "DEFORGEST";
        /// <summary>
        /// Funcionalidad de admintstración del docente para atención a estudiantes y su horario 
        /// de atención para el desarrollo de la tarde académica semanal: Tutoría Presencial y a Distancia.
        /// </summary>
        public const string ADMINISTRAR_TUTORIAS_DOCENTE = "ADMTUTDOC";
        /// <summary>
        /// Reporte de los paralelos sin tutor asignado.
        /// </summary>
        public const string TUTORIA_REPORTE_PARALELO_SIN_TUT = "REPPRLSINTUT";
        /// <summary>
        /// Página de paralelos sin tutor asignado.
        /// </summary>
        public const string TUTORIA_PARALELO_SIN_TUT = "PRLSINTU"; 
        #endregion
    }
}
