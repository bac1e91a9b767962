/*
 * Holds report paths as string constants grouped by area. Each is an absolute path under
 * /Reports/, except the two Convenios members, which split a folder from a report name. The const
 * members are compiled into any assembly that reads them, so editing a value only reaches other
 * assemblies after they are rebuilt. The two static fields are read at run time instead.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    public class ConstantesReportes
    {
        #region Experiente Estudiantil

        /// <summary>
        /// Each value is the whole path with no trailing slash, so callers use it as is rather than
        /// joining it to a folder.
        /// </summary>
        public const string RPT_EXP_ESTIDIANTIL_DOCUMENTOS_LEGALES = "/Reports/EEE_ExpEstudiantilDocumentosLegales";
        public const string RPT_EXP_ACADEMICO_AUTORIZACIONES = "/Reports/EEE_ExpAcademicoAutorizaciones";
        public const string RPT_EXP_ACADEMICO_REQUISITO_MATRICULA = "/Reports/EEE_ExpAcademicoReqMatricula";
        public const string RPT_EXP_ACADEMICO_RECONOCIMIENTO = "/Reports/EEE_ExpAcademicoReconocimiento";
        public const string RPT_EXP_ACADEMICO_IMPEDIMENTOS = "/Reports/EEE_ExpAcademicoImpedimentos";
        public const string RPT_EXP_ACADEMICO_MATRICULAS = "/Reports/EEE_ExpAcademicoMatriculas";

        #endregion

        
        #region Evaluacion
        /// <summary>
        /// The certificate reports come in three families, plain, Postgrado and Asg, for both the
        /// expediente and the notas certificates. Within each group the constants differ only by
        /// that suffix.
        /// </summary>
        public const string RPT_EVA_CERTIFICADOEXPACADEMICO = "/Reports/EVA_CertificadoExpAcademico";
        public const string RPT_EVA_CERTIFICADOEXPACADEMICOPOSTGRADO = "/Reports/EVA_CertificadoExpAcademicoPostgrado";
        public const string RPT_EVA_CERTIFICADOEXPACADEMICOASG = "/Reports/EVA_CertificadoExpAcademicoAsg";
        public const string RPT_EVA_CERTIFICADOINGNOTAS = "/Reports/EVA_CertificadoIngNotas";
        public const string RPT_EVA_CERTIFICADOINGNOTASPOSTGRADO = "/Reports/EVA_CertificadoIngNotasPostgrado";
        public const string RPT_EVA_CERTIFICADOINGNOTASASG = "/Reports/EVA_CertificadoIngNotasAsg";
        public const string RPT_EVA_CONSULTANOTASINDIVIDUALES = "/Reports/EVA_ConsultaResultadosIndividual";
        /// <summary>
        /// These three repeat the expediente certificates above with GR appended to the report
        /// name, so each has a non-GR twin: Asg, plain and Postgrado.
        /// </summary>
        public const string RPT_EVA_CERTIFICADOEXPACADEMICOASGGR = "/Reports/EVA_CertificadoExpAcademicoAsgGR";
        public const string RPT_EVA_CERTIFICADOEXPACADEMICOGR = "/Reports/EVA_CertificadoExpAcademicoGR";
        public const string RPT_EVA_CERTIFICADOEXPACADEMICOPOSTGRADOGR = "/Reports/EVA_CertificadoExpAcademicoPostgradoGR";
        #endregion

        #region Matricula -- Secretaria Documentacion
        /*
        *REPORTES PARA SECRETARIA DOCUMENTACION
        */
        public const string RPT_SDA_CERTIFICADO_MATRICULA = "/Reports/SDA_CertificadoMatricula";
        public const string RPT_SDA_CERTIFICADO_MATRICULA_ASIS_CLASES = "/Reports/SDA_CertificadoMatriculaAsistencia";
        /// <summary>
        /// These two carry the EVA prefix although they sit in the Matricula region. Regions only
        /// group code in the editor, so callers still reach them as ConstantesReportes members like
        /// any other.
        /// </summary>
        public const string RPT_EVA_CERTIFICADO_CREDITOS = "/Reports/EVA_CertificadoCreditos";
        public const string RPT_EVA_CERTIFICADO_COMPONENTES = "/Reports/EVA_CertificadoComponente";
        /*
         *FIN REPORTES PARA SECRETARIA DOCUMENTACION
         */
        public const string RPT_EVA_PASE_CICLO_CREDITOS = "/Reports/EVA_CertificadoPaseCicloCreditos";
        /// <summary>
        /// Paired with the creditos constant just above; the two differ only in Creditos versus
        /// Componentes, the same split seen in other pairs in this class.
        /// </summary>
        public const string RPT_EVA_PASE_CICLO_COMPONENTES = "/Reports/EVA_CertificadoPaseCicloComponentes";
        public const string RPT_SDA_CERTIFICADO_MATRICULA_CONCURRENCIA = "/Reports/SDA_CertificadoMatriculaConcurrencia";
        #endregion

        #region Evaluación - Ingreso resultados
        public const string RPT_EVA_INTEGRA_MATERIAS_APROBADAS = "/Reports/EVA_IntregaMatAprobadas";
        #endregion

        #region Evaluacion - Consulta resultados
        public const string RPT_EVA_CONSULTA_RES_PARALELO = "/Reports/EVA_ConsultaResultadosParalelo";
        public const string RPT_EVA_CONSULTA_RES_VARIACION = "/Reports/EVA_ConsultaResultadosParaleloVariacion";
        #endregion

        #region Evaluación - Ingreso
        public const string RPT_EVA_CONSULTA_HIS_ING_RES = "/Reports/EVA_HistorialIngresoResultados";
        public const string RPT_EVA_AUTORIZACIONES_ING_RES = "/Reports/EVA_AutorizacionesIngresoResultados";
        #endregion

        #region Errores

        public const string RPT_RES_ASIGNACION_AUTOMATICA = "/Reports/ERR_ResumenAsignacionAutomatica";

        #endregion

        #region Matricula

        /// <summary>
        /// Unlike the MAT_ values further down, these begin with a lowercase mat and no underscore;
        /// the string is used exactly as written.
        /// </summary>
        public const string RPT_RM_SOLICITUD_MATRICULA_COMPONETES = "/Reports/matSolicitudMatriculaComponentes";
        public const string RPT_RM_SOLICITUD_MATRICULA_CREDITOS = "/Reports/matSolicitudMatriculaCreditos";

        #endregion


        #region Solicitud Matricula

        #region Solicitud de Matricula
        /// <summary>
        /// Permite la creacion del nuevo reporte para la presentacion de la solicitud de matricula
        /// </summary>
        /// <remarks>
        /// Fecha de Modificacion: 09/01/2013
        /// </remarks>
        public const string RPT_SOLICITUD_MATRICULA_REGISTRADA = "/Reports/MAT_SolicitudMatriculaRegistrada";
        #endregion

        #region RPT_MATRICULADOS_JORNADAS
        /// <summary>
        /// Permite la creacion del nuevo reporte para mostrar la estadistica de Matriculador por jornadas
        /// </summary>
        /// <remarks>
        /// Fecha de Modificacion: 15/02/2013
        /// </remarks>
        public const string RPT_MATRICULADOS_JORNADAS = "/Reports/MAT_MatriculadosJornadas";
        #endregion

        #region Solicitud de Variacion

        /// <summary>
        /// Same Creditos and Componentes pairing as the solicitud constants above, but under the
        /// RMA_ prefix.
        /// </summary>
        public const string RPT_RM_MATRICULA_CREDITOS = "/Reports/RMA_MatriculaCreditos";
        public const string RPT_RM_MATRICULA_COMPONENTES = "/Reports/RMA_MatriculaComponentes";

        #endregion

        #region Actas de matriculados

        /// <summary>
        /// The three acta reports share the MAC_ prefix, as does RPT_REQUISITO_MATRICULAS in the
        /// unnamed region below.
        /// </summary>
        public const string RPT_REPORTE_COMPLETO_MATRICULADOS = "/Reports/MAC_ReporteCompletoMatriculados";
        public const string RPT_REPORTE_ESTUDIANTES_IMPEDIMENTOS = "/Reports/MAC_ImpedimentosEstudiantes";
        public const string RPT_ACTA_MATRICULADOS = "/Reports/MAC_Acta_Matriculados";

        #endregion

        #region

        /// <summary>
        /// This region has no name, which C# allows; it only groups the three following constants
        /// in the editor.
        /// </summary>
        public const string RPT_MATRICULA_REGISTRADA = "/Reports/MAT_MatriculaRegistrada";
        public const string RPT_SOL_MAT_PENDIENTE_PAGO = "/Reports/MAT_Pendientes_Pago";
        public const string RPT_REQUISITO_MATRICULAS = "/Reports/MAC_Requisitos_Matriculados";

        #endregion

        #endregion



        #region Gestion de tramites administrativos

        public const string RPT_GTA_SOLICITUD_TRAMITE = "/Reports/GTA_SolicitudTramite";
        public const string RPT_GTA_HISTOTIAL_TRAMITE = "/Reports/GTA_HistorialSolicitudTramite";

        #endregion

        #region Oferta academica

        /// <summary>
        /// The docente path carries the OFE_ prefix while the estudiante path on the next line has
        /// none, so the two do not follow one shared pattern.
        /// </summary>
        public const string RPT_HORARIOS_DOCENTE = "/Reports/OFE_HORARIOS_DOCENTE";
        public const string RPT_HORARIOS_ESTUDIANTE = "/Reports/HORARIOS_ESTUDIANTE";

        /// <summary>
        /// Sits in the Oferta academica region but uses the AUT_ prefix.
        /// </summary>
        public const string RPT_LISTA_AUT_POR_TIPO = "/Reports/AUT_ListaAutorizacionPorTipo";
        #endregion

        #region Secretaria de registro

        /// <summary>
        /// Two sets of three, 3Copias and Resultado, with one of each for Homologacion, Validacion
        /// and Revalidacion.
        /// </summary>
        public const string RPT_SRE_HOMOLOGACION3COPIAS = "/Reports/SRE_Homologacion3Copias";
        public const string RPT_SRE_VALIDACION3COPIAS = "/Reports/SRE_Validacion3Copias";
        public const string RPT_SRE_REVALIDACION3COPIAS = "/Reports/SRE_Revalidacion3Copias";
        public const string RPT_SRE_RESULTADOHOMOLOGACION = "/Reports/SRE_ResultadoHomologacion";
        public const string RPT_SRE_RESULTADOVALIDACION = "/Reports/SRE_ResultadoValidacion";
        public const string RPT_SRE_RESULTADOREVALIDACION = "/Reports/SRE_ResultadoRevalidacion";

        #endregion

        #region Buscador Nuevo

        /// <summary>
        /// Two RMA_ reports grouped under the Buscador Nuevo region, which is closed with its name
        /// repeated, a form C# accepts.
        /// </summary>
        public const string RPT_RM_CLAVE_EVA = "/Reports/RMA_UsuarioClaveEva";

        public const string RPT_RM_LISTA_MATERIAL_BIBLIOGRAFICO = "/Reports/RMA_ListaMateriales";
        

        #endregion Buscador Nuevo
        #region Reportes Registro Academico

        /// <summary>
        /// The Creditos and Componentes pairing appears again; here the componentes report name
        /// ends in Coe rather than Componentes.
        /// </summary>
        public const string RPT_REGISTRO_ACEDEMICO_CREDITOS = "/Reports/EXP_Registro_Academico_Creditos";
        public const string RPT_REGISTRO_ACEDEMICO_COMPONENTES = "/Reports/EXP_Registro_Academico_Coe";
        #endregion


        #region Reportes Scoring
        public const string RPT_PARALELOS_SIN_TUTORIAS = "/Reports/TUT_ParaleloSinTutorias";
        public const string RPT_COES_OFERTADOS_POR_RESP = "/Reports/OFE_ComponentesOfeResp";
        #endregion
        
        #region Convenios

        /// <summary>
        /// These two are static fields, not const, so they are read at run time and can be changed.
        /// The folder path ends with a slash so a report name can be appended directly, for example
        /// /Nortebex.Syllabus.Reportes/Convenios/EstudiantesConvenio.
        /// </summary>
        public static string REPORT_PATH_CONVENIOS = "/Nortebex.Syllabus.Reportes/Convenios/";

        /// <summary>
        /// This field and the folder field are static but not readonly, so any code can reassign
        /// them. A new value is then seen by every later reader in the same application domain.
        /// </summary>
        public static string REPORT_NAME_ESTUDIANTES_CONVENIO = "EstudiantesConvenio";
        #endregion


    }
}
