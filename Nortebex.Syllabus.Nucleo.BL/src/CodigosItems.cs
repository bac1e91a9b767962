/*
 * Gathers the fixed code strings of this layer into one static class with no methods and no state
 * beyond the values themselves. Related codes sit in adjacent groups, such as the states of one
 * workflow or the kinds of one catalog, and the field name tells which group a value belongs to.
 * Many values repeat across groups, for example "REGISTRADA", "ACTIVO" or "AUTMEP001", so a bare
 * string cannot show which field it came from; the meaning comes from the field a caller compares
 * against. The const fields are compiled into each referencing assembly, while the static fields
 * near the end are read from this class at run time.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, and every member is reached as
    /// CodigosItems.NAME. Comparisons with == on these strings are ordinal and case-sensitive, so
    /// "ENPROCESO" and "En proceso" never match each other.
    /// </summary>
    public static class CodigosItems
    {

        #region Constantes

        #region codigos items BESSIS

        /// <summary>
        /// States of an academic tramite. "REGISTRADA" is also the value of the reconocimiento,
        /// matricula request and autorizacion REGISTRADA fields, and "EVALUANDOSE" reappears in the
        /// reconocimiento group, so equal strings carry no group of their own.
        /// </summary>
        public const string ITEM_ESTADO_TRAMITE_ACADEMICO_REGISTRADA = "REGISTRADA";
        public const string ITEM_ESTADO_TRAMITE_ACADEMICO_AUTORIZADA = "AUTORIZADA";
        public const string ITEM_ESTADO_TRAMITE_ACADEMICO_RECHAZADA = "RECHAZADA";
        public const string ITEM_ESTADO_TRAMITE_ACADEMICO_EVALUANDOSE = "EVALUANDOSE";


        /// <summary>
        /// States of an expediente variation. ACTIVO and INACTIVO here hold the same text as the
        /// tipo impedimento, sistema de evaluacion, tramite canal and online user fields further
        /// down.
        /// </summary>
        public const string ITEM_ESTADO_VARIACION_EXPEDIENTE_ACTIVO = "ACTIVO";
        public const string ITEM_ESTADO_VARIACION_EXPEDIENTE_INACTIVO = "INACTIVO";
        public const string ITEM_ESTADO_VARIACION_EXPEDIENTE_ABANDONO = "ABANDONO";
        public const string ITEM_ESTADO_VARIACION_EXPEDIENTE_DESERCION = "DESERCION";
        public const string ITEM_ESTADO_VARIACION_EXPEDIENTE_GRADUADO = "GRADUADO";
        public const string ITEM_ESTADO_VARIACION_EXPEDIENTE_EGRESADO = "EGRESADO";

        public const string ITEM_TIPO_ENTREGA_RECURRENTE = "RECURRENTE";
        public const string ITEM_TIPO_ENTREGA_UNICA = "UNICA";

        public const string ITEM_TIPO_MATRICULA_ORDINARIA = "ORDINARIA";
        public const string ITEM_TIPO_MATRICULA_EXTRAORDINARIA = "EXTRAORDINARIA";
        public const string ITEM_TIPO_MATRICULA_ESPECIAL = "ESPECIAL";

        
        /// <summary>
        /// The second matricula value is the single token "SEGUNDOADEL" with no separators, so any
        /// comparison has to use that exact spelling.
        /// </summary>
        public const string ITEM_NUMERO_MATRICULA_PRIMERA = "PRIMERA";
        public const string ITEM_NUMERO_MATRICULA_SEGUNDOADEL = "SEGUNDOADEL";

        /// <summary>
        /// These two kinds can only be told apart by a full equality test: "INFORMAL" ends with
        /// "FORMAL", so an EndsWith or Contains check on "FORMAL" would accept both.
        /// </summary>
        public const string ITEM_TIPO_COMPONENTE_EDU_INFORMAL = "INFORMAL";
       
        public const string ITEM_TIPO_COMPONENTE_EDU_FORMAL = "FORMAL";
    

        public const string ITEM_TIPO_GRUPO_SISTEMA_EJEFORMACION = "EJEFORMACION";
        public const string ITEM_TIPO_GRUPO_SISTEMA_PERSONALIZADO = "PERSONALIZADO";

        /// <summary>
        /// The value "SISESTUDIO" differs from the field name; callers reference the field, but as
        /// a const it is copied into each compiled caller, so a changed value reaches them only
        /// when they are rebuilt.
        /// </summary>
        public const string PROCESO_SISTEMA_ESTUDIOS = "SISESTUDIO";

        /// <summary>
        /// Approval forms are coded FA001 for componentes and FA002 for creditos; the credits code
        /// is declared first, so the order of the fields says nothing about the codes.
        /// </summary>
        public const string FORMA_APROBACION_CREDITOS = "FA002";
        public const string FORMA_APROBACION_COMPONENTES = "FA001";

        public const string OFERTA_ESTADO_ITEM_RESERVADO = "RESERVADO";

        /// <summary>
        /// Roles of an educational component. INTEGRADO and INTEGRADOR differ only by the final
        /// letter, so a StartsWith("INTEGRADO") test would accept both.
        /// </summary>
        public const string COMPONENTE_EDUCATIVO_ROL_INTEGRADO = "INTEGRADO";
        public const string COMPONENTE_EDUCATIVO_ROL_INTEGRADOR = "INTEGRADOR";
        public const string COMPONENTE_EDUCATIVO_ROL_NORMAL = "NORMAL";

        /// <summary>
        /// Approval states of a component. Six of these seven values, all but PORAPROBAR, are the
        /// same strings as the registro academico states further down.
        /// </summary>
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_APROBADA = "APROBADA";
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_REPROBADO = "REPROBADO";
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_REPROBADOFALTA = "REPROBADOFALTA";
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_HOMOLOGADO = "HOMOLOGADO";
        /// <summary>
        /// The RECONESTUDIO field holds "VALIDADO", the same text as
        /// ITEM_ESTADO_REGISTRO_ACADEMICO_VALIDADO, so the two cannot be distinguished by value.
        /// </summary>
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_RECONESTUDIO = "VALIDADO";
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_REVALIDADO = "REVALIDADO";
        public const string ITEM_ESTADO_APROBACION_COMPONENTE_PORAPROBAR = "PORAPROBAR";


        public const string REPORTE_COMPLETO_MATRICUALDOS = "REPMATACAD";
        public const string REPORTE_ESTUDIANTES_IMPEDIMENTOS = "REPIMPEST";
  
        public const string REPORTE_ESTADO_SOLICITUD_TRAMITE = "REP_ESTSOLTRAM";


        public const string ITEM_PORCENTUAL = "PORCENTUAL";
        public const string ITEM_FIJO = "FIJO";

        /// <summary>
        /// Beca kinds. Five values begin with "BECA", while the gestion productiva code is just
        /// "GP", so a prefix test on "BECA" leaves that one out.
        /// </summary>
        public const string ITEM_TIPO_BECA_CULTURAL = "BECACULTURAL";
        public const string ITEM_TIPO_BECA_PAIS = "BECAPAIS";
        public const string ITEM_TIPO_BECA_TOMAS_MORO = "BECATOMASMORO";
        public const string ITEM_TIPO_BECA_APOYO_SOLIDARIO = "BECAAPOSOL";
        public const string ITEM_TIPO_BECA_GESTION_PRODUCTIVA = "GP";
        public const string ITEM_TIPO_BECA_GESTION_DEPORTIVA = "BECADEPORTIVA";

        /// <summary>
        /// Internal and external reconocimiento kinds; the same two words are reused as the
        /// certification kinds further down.
        /// </summary>
        public const string ITEM_TIPO_RECONOCIMIENTO_ESTUDIO_INTERNO = "INTERNO";
        public const string ITEM_TIPO_RECONOCIMIENTO_ESTUDIO_EXTERNO = "EXTERNO";

        /// <summary>
        /// Ten states of a reconocimiento request. REGISTRADA, ANULADA, CANCELADA, EVALUANDOSE,
        /// EVALUADA, ENPROCESO and RECONOCIDA each recur in other groups with the same text.
        /// </summary>
        public const string ITEM_ESTADO_SOLICITUD_RECON_INGRESADA = "INGRESADA";
        public const string ITEM_ESTADO_SOLICITUD_RECON_ENESTUDIO = "ENESTUDIO";
        public const string ITEM_ESTADO_SOLICITUD_RECON_ANULADA = "ANULADA";
        public const string ITEM_ESTADO_SOLICITUD_RECON_EVALUADA = "EVALUADA";
        public const string ITEM_ESTADO_SOLICITUD_RECON_EN_PROCESO = "ENPROCESO";
        public const string ITEM_ESTADO_SOLICITUD_RECON_RECONOCIDA = "RECONOCIDA";
        public const string ITEM_ESTADO_SOLICITUD_RECON_REGISTRADA = "REGISTRADA";
        public const string ITEM_ESTADO_SOLICITUD_RECON_CANCELADA = "CANCELADA";
        public const string ITEM_ESTADO_SOLICITUD_RECON_EVALUANDOSE = "EVALUANDOSE";
        public const string ITEM_ESTADO_SOLICITUD_RECON_CERRADA = "CERRADA";


        /// <summary>
        /// Unlike the upper-case codes around them, these four values are mixed-case phrases with
        /// spaces, such as "Esperando pago"; the unit result group below uses "ESPERANDOPAGO", and
        /// an ordinal == keeps the two apart.
        /// </summary>
        public const string ITEM_ESTADO_SOLICITUD_RECONOCIMIENTO_EN_PROCESO = "En proceso";
        public const string ITEM_ESTADO_SOLICITUD_RECONOCIMIENTO_ESPERANDO_PAGO = "Esperando pago";
        public const string ITEM_ESTADO_SOLICITUD_RECONOCIMIENTO_EVALUADA = "Evaluada";
        public const string ITEM_ESTADO_SOLICITUD_RECONOCIMIENTO_PAGADA = "Pagada";

        /// <summary>
        /// States of a recognition unit result. INGRESADO here ends in O while the request state
        /// above is INGRESADA, so the two never compare equal.
        /// </summary>
        public const string ITEM_ESTADO_RESULTADO_UNIDAD_REC_EVALUADA = "EVALUADA";
        public const string ITEM_ESTADO_RESULTADO_UNIDAD_REC_EN_PROCESO = "ENPROCESO";
        public const string ITEM_ESTADO_RESULTADO_UNIDAD_REC_ESPERANDO_PAGO = "ESPERANDOPAGO";
        public const string ITEM_ESTADO_RESULTADO_UNIDAD_REC_RECONOCIDA = "RECONOCIDA";
        public const string ITEM_ESTADO_RESULTADO_UNIDAD_REC_INGRESADO = "INGRESADO";

        /// <summary>
        /// Academic record states, matching the component approval values above string for string,
        /// without PORAPROBAR.
        /// </summary>
        public const string ITEM_ESTADO_REGISTRO_ACADEMICO_APROBADA = "APROBADA";
        public const string ITEM_ESTADO_REGISTRO_ACADEMICO_REPROBADO = "REPROBADO";
        public const string ITEM_ESTADO_REGISTRO_ACADEMICO_REPROBADOFALTA = "REPROBADOFALTA";
        public const string ITEM_ESTADO_REGISTRO_ACADEMICO_HOMOLOGADO = "HOMOLOGADO";
        public const string ITEM_ESTADO_REGISTRO_ACADEMICO_VALIDADO = "VALIDADO";
        public const string ITEM_ESTADO_REGISTRO_ACADEMICO_REVALIDADO = "REVALIDADO";

        /// <summary>
        /// A table name rather than an item code; the value repeats the field's suffix exactly.
        /// </summary>
        public const string TABLA_TSGA_TIPO_REC_ESTUDIO = "TSGA_TIPO_REC_ESTUDIO";

        /// <summary>
        /// Origin kinds numbered ORN001 to ORN003 in declaration order.
        /// </summary>
        public const string CODIGO_TIPO_ORIGEN_REC_ESTUDIO = "ORN001";
        public const string CODIGO_TIPO_ORIGEN_EVALUACION = "ORN002";
        public const string CODIGO_TIPO_ORIGEN_MIGRACION = "ORN003";

        /// <summary>
        /// Request kinds: two component codes starting with COE and one activity code starting with
        /// ACT, each six characters long.
        /// </summary>
        public const string ITEM_TIPO_SOLICITUD_COMPONENTE_EXTERNO = "COEEXT";
        public const string ITEM_TIPO_SOLICITUD_COMPONENTE_INTERNO = "COEINT";
        public const string ITEM_TIPO_SOLICITUD_ACTIVIDAD_EXTERNA = "ACTEXT";
     

        public const string ITEM_ESTADO_ACTIVO_TIPO_IMPEDIMENTO = "ACTIVO";
        public const string ITEM_ESTADO_INACTIVO_TIPO_IMPEDIMENTO = "INACTIVO";

        /// <summary>
        /// Assignment kinds. "MANUAL" is also the value of ITEM_TIPO_VALIDACION_MANUAL, one of the
        /// static fields near the end.
        /// </summary>
        public const string ITEM_TIPO_ASIGNACION_AUTOMATICO = "AUTOMATICO";
        public const string ITEM_TIPO_ASIGNACION_MANUAL = "MANUAL";

        /// <summary>
        /// The prefix field holds "IMP00", while the three tipo impedimento codes that follow run
        /// from TIM001 to TIM003.
        /// </summary>
        public const string ITEM_PREFIJO_IMPEDIMENTO = "IMP00";
        public const string ITEM_TIPO_IMPEDIMENTO_FALTA_DOCUMENTACION = "TIM001";
        public const string ITEM_TIPO_IMPEDIMENTO_TERCERA_MATRICULA = "TIM002";
        public const string ITEM_TIPO_IMPEDIMENTO_TERCERA_MATRICULA_ESPECIAL = "TIM003";


        /// <summary>
        /// Pending payment query states; "CONSULTA" is the same text as
        /// ITEM_TIPO_ELEMENTO_ASIGNACION_CONSULTA.
        /// </summary>
        public const string ITEM_ESTADO_CONSULTA_PAGO_PENDIENTE_CONSULTA = "CONSULTA";
        public const string ITEM_ESTADO_CONSULTA_PAGO_PENDIENTE_PAGO_CONFIRMADO = "CONFIRMADO";
        public const string ITEM_ESTADO_CONSULTA_PAGO_PENDIENTE_REVERSADA = "REVERSADA";


        /// <summary>
        /// Answers to a query: "OK" for success and two short codes for the cases the field names
        /// state, no data about the ente and no pending debts.
        /// </summary>
        public const string ITEM_ESTADO_RESPUESTA_CONSULTA_OK = "OK";
        public const string ITEM_ESTADO_RESPUESTA_CONSULTA_NO_EXISTE_DATOS_ENTE = "NEXISTENT";
        public const string ITEM_ESTADO_RESPUESTA_CONSULTA_NO_PAGOS_PENDIENTES = "NDEUDAS";

        /// <summary>
        /// Data kinds here carry a "TD" prefix; the user control data kinds further down use bare
        /// words such as "TEXTO" and "FECHA", so the two sets never compare equal.
        /// </summary>
        public const string ITEM_TIPO_DATO_TEXTO = "TDTEXTO";
        public const string ITEM_TIPO_DATO_NUMERO = "TDNUMERO";
        public const string ITEM_TIPO_DATO_FECHA = "TDFECHA";

        public const string ITEM_ORGANIZACION_AGRUPACION_EUCATIVA = "EDUCATIVA";
        public const string ITEM_ORGANIZACION_AGRUPACION_COLEGIO = "COLEGIO";
        public const string ITEM_ORGANIZACION_ENTE_EMISOR_RESOLUCION = "ENTEEMISOR";
        public const string ITEM_ORGANIZACION_CLASIFICACION_CERTIFICADORA = "CERTIFICADORA";

        /// <summary>
        /// Parent relation codes for the beca pais, each ending in "BP".
        /// </summary>
        public const string ITEM_PARENTESCO_PADRE_BECA_PAIS = "PADREBP";
        public const string ITEM_PARENTESCO_MADRE_BECA_PAIS = "MADREBP";


        /// <summary>
        /// Ente kinds. The organization value is the ten-letter "ORGANIZACI", not the whole word,
        /// so comparing with "ORGANIZACION" fails; "PERSONA" is also the value of ITEM_PERSONA.
        /// </summary>
        public const string ITEM_ENTE_ORGANIZACION = "ORGANIZACI";
        public const string ITEM_ENTE_PERSONA = "PERSONA";

        /// <summary>
        /// Identifier kinds, all three-letter upper-case codes.
        /// </summary>
        public const string ITEM_TIPO_IDENTIFICADOR_PASAPORTE = "PAS";
        public const string ITEM_TIPO_IDENTIFICADOR_CEDULA = "CED";
        public const string ITEM_TIPO_IDENTIFICADOR_DNI = "DNI";
        public const string ITEM_TIPO_IDENTIFICADOR_RUC = "RUC";
        public const string ITEM_TIPO_IDENTIFICADOR_EXCEPCION = "EXC";

        /// <summary>
        /// Person roles; each value equals the last word of its field name.
        /// </summary>
        public const string ITEM_ROL_PERSONA_USUARIO = "USUARIO";
        public const string ITEM_ROL_PERSONA_ESTUDIANTE = "ESTUDIANTE";
        public const string ITEM_ROL_PERSONA_DOCENTE = "DOCENTE";
        public const string ITEM_ROL_PERSONA_EMPLEADO = "EMPLEADO";


        public const string ITEM_ROL_USUARIO_FISCAL_REVISION = "FISREVISION";




        /// <summary>
        /// ITEM_ESCUELA holds the plural "ESCUELAS"; field name and value differ, so search by
        /// field, not by text.
        /// </summary>
        public const string ITEM_ESCUELA = "ESCUELAS";
        public const string ITEM_PERSONA = "PERSONA";


        /// <summary>
        /// Address kinds; the procedencia value is the ten-letter "PROCEDENCI", like the
        /// organization ente value.
        /// </summary>
        public const string ITEM_DIRECCION_PRINCIPAL = "DOMICILIO";
        public const string ITEM_DIRECCION_PROCEDENCIA = "PROCEDENCI";

        /// <summary>
        /// Ecuador is the three-letter "ECU"; the canton value is the plain word.
        /// </summary>
        public const string ITEM_PAIS_ECUADOR = "ECU";
        public const string ITEM_CANTON = "CANTON";

        /// <summary>
        /// The undefined parroquia code is "NODEFINIDO", while the undefined nacionalidad code
        /// further down is "ND"; the two are not interchangeable.
        /// </summary>
        public const string ITEM_PARROQUIA_NACIMIENTO_NO_DEFINIDO = "NODEFINIDO";

        /// <summary>
        /// Mail kinds; the alternate value carries a C prefix, "CALTERNO", while the principal one
        /// is the bare word.
        /// </summary>
        public const string ITEM_TIPO_CORREO_PRINCIPAL = "PRINCIPAL";
        public const string ITEM_TIPO_CORREO_ALTERNO = "CALTERNO";

        public const string ITEM_GRADO_ACADEMICO_BACHILLERATO = "BACHILLERATO";

        public const string ITEM_TIPO_EMPLEO_OTRO = "OTRO";
        public const string ITEM_TIPO_DISCAPACIDAD_NINGUNA = "NINGUNA";

       

        

        public const string ITEM_CONSULTA_BECAS = "BECA";


        /// <summary>
        /// Element kinds for an assignment; "CONSULTA" is the same text as the pending payment
        /// query state.
        /// </summary>
        public const string ITEM_TIPO_ELEMENTO_ASIGNACION_FORMULARIO = "FORMULARIO";
        public const string ITEM_TIPO_ELEMENTO_ASIGNACION_CONSULTA = "CONSULTA";

        /// <summary>
        /// States of a matricula request. The academic matricula and component states below use
        /// their own words, feminine for the matricula ("ANULADA", "CREADA") and masculine for the
        /// component ("ANULADO", "ACEPTADO").
        /// </summary>
        public const string ITEM_ESTADO_SOLICITUD_MATRICULA_ACEPTADA = "ACEPTADA";
        public const string ITEM_ESTADO_SOLICITUD_MATRICULA_ENPROCESO = "ENPROCESO";
        public const string ITEM_ESTADO_SOLICITUD_MATRICULA_SOLICITADA = "SOLICITADA";
        public const string ITEM_ESTADO_SOLICITUD_MATRICULA_CANCELADA = "CANCELADA";
        public const string ITEM_ESTADO_SOLICITUD_MATRICULA_REGISTRADA = "REGISTRADA";

        public const string ITEM_ESTADO_MATRICULA_ACADEMICA_ANULADA = "ANULADA";
        public const string ITEM_ESTADO_MATRICULA_ACADEMICA_LEGALIZADA = "LEGALIZADA";
        public const string ITEM_ESTADO_MATRICULA_ACADEMICA_CREADA = "CREADA";

        /// <summary>
        /// Component states within a request and within an academic matricula; "ACEPTADO" is shared
        /// by both groups.
        /// </summary>
        public const string ITEM_ESTADO_COMPEDU_MATRICULA_SOLICITADO = "SOLICITADO";
        public const string ITEM_ESTADO_COMPEDU_MATRICULA_CANCELADO = "CANCELADO";
        public const string ITEM_ESTADO_COMPEDU_MATRICULA_ACEPTADO = "ACEPTADO";

        public const string ITEM_ESTADO_COMPEDU_MATRICULA_ACAD_ACEPTADO = "ACEPTADO";
        public const string ITEM_ESTADO_COMPEDU_MATRICULA_ACAD_ANULADO = "ANULADO";

        public const string ITEM_MODALIDAD_DISTANCIA = "DISTANCIA";
        public const string ITEM_MODALIDAD_PRESENCIAL = "PRESENCIAL";

        public const string ITEM_TIPO_PARTE_PARTE = "PARTE";
        public const string ITEM_TIPO_PARTE_TUTORIA = "TUTORIA";

        public const string ITEM_TIPO_MENU_PRINCIPAL = "MPRINCIPAL";
        public const string ITEM_TIPO_MENU_FUNCIONALIDAD = "MFUNCIONALIDAD";

        /// <summary>
        /// Requirement kinds, all beginning with "REQ"; the programa academico value is "REQRPRA".
        /// </summary>
        public const string ITEM_REQUISITO_TIPO_INGRESO = "REQING";
        public const string ITEM_REQUISITO_TIPO_BECA = "REQBEC";
        public const string ITEM_REQUISITO_TIPO_RECONOCIMIENTO_ESTUDIO = "REQRECESTUDIO";
		public const string ITEM_REQUISITO_TIPO_PROGRAMA_ACADEMICO = "REQRPRA";
		
        /// <summary>
        /// Service codes; these plain words differ from the request service codes "SOLICITUDMAT"
        /// and "SOLICITUDREC" declared further down.
        /// </summary>
        public const string CODIGO_SERVICIO_MATRICULA = "MATRICULA";
        public const string CODIGO_SERVICIO_ADMISION = "ADMISION";

        

        public const string ITEM_NACIONALIDAD_NO_DEFINIDO = "ND";


        /// <summary>
        /// Impedimento states, each starting with "IMP", so they differ from the bare CREADA state
        /// of autorizaciones.
        /// </summary>
        public const string ITEM_ESTADO_IMPEDIMENTO_CREADO = "IMPCREADO";
        public const string ITEM_ESTADO_IMPEDIMENTO_LEVANTADO = "IMPLEVANTADO";
        public const string ITEM_ESTADO_IMPEDIMENTO_ELIMINADO = "IMPELIMINADO";


        /// <summary>
        /// Autorizacion states; CREADA, REGISTRADA, ENPROCESO and CANCELADA recur elsewhere with
        /// the same text.
        /// </summary>
        public const string ITEM_ESTADO_AUTORIZACION_CREADA = "CREADA";
        public const string ITEM_ESTADO_AUTORIZACION_REGISTRADA = "REGISTRADA";
        public const string ITEM_ESTADO_AUTORIZACION_ENPROCESO = "ENPROCESO";
        public const string ITEM_ESTADO_AUTORIZACION_CANCELADA = "CANCELADA";
        public const string ITEM_ESTADO_AUTORIZACION_PAGADA = "PAGADA";

        /// <summary>
        /// Autorizacion kinds. Seven of these codes are declared again under CODIGO_ names further
        /// down with the same values; AUTCH001 and AUTCDC001 have no second name. Editing one field
        /// leaves its twin unchanged.
        /// </summary>
        public const string ITEM_TIPO_AUTORIZACION_AULACION_MATRICULA_ACADEMICA = "AUTAMA001";
        public const string ITEM_TIPO_AUTORIZACION_AULACION_COMPONENTE_EDUCATIVO_MATRICULADO = "AUTACO001";
        public const string ITEM_TIPO_AUTORIZACION_TIPO_IMPEDIMENTO = "AUTAPI001";
        public const string ITEM_TIPO_AUTORIZACION_COMPONENTES_CRUCE_HORARIO = "AUTCH001";
        public const string ITEM_TIPO_AUTORIZACION_COMPONENTES_SIN_CRUPO = "AUTCSC001";
        public const string ITEM_TIPO_AUTORIZACION_COMPONENTES_FUERA_POTENCIAL = "AUTCSP001";
        public const string ITEM_TIPO_AUTORIZACION_MATRICULA_PROGRAMA_ACADEMICO = "AUTMEP001";
        public const string ITEM_TIPO_AUTORIZACION_MATRICULA_FUERA_PERIODO = "AUTFDP001";

        public const string ITEM_TIPO_AUTORIZACION_CAMBIO_CENTRO_DEFINITIVO = "AUTCDC001";

        

        public const string ITEM_TIPO_DOCUMENTO_ACADEMICO = "DOCACAD";


        //certificaciones

        public const string ITEM_PREFIJO_CERTIFICACION = "CER0";

        /// <summary>
        /// Certification kinds, sharing "INTERNO" and "EXTERNO" with the reconocimiento kinds.
        /// </summary>
        public const string ITEM_TIPO_CERTIFICACION_INTERNO = "INTERNO";
        public const string ITEM_TIPO_CERTIFICACION_EXTERNO = "EXTERNO";

        /// <summary>
        /// Certification states end in "_CERTIFIC", so they differ from the generic CREADO and
        /// REGISTRADA values elsewhere.
        /// </summary>
        public const string ITEM_ESTADO_CERTIFICACION_CREADO = "CREADO_CERTIFIC";
        public const string ITEM_ESTADO_CERTIFICACION_REGISTRADO = "REGIST_CERTIFIC";


        

        /// <summary>
        /// This evaluation kind is the text "1000", not a number; comparison is by characters, so
        /// "1000" and "01000" differ, and the next field pairs it with its display name.
        /// </summary>
        public const string ITEM_TIPO_EVALUACION_ENCURSO = "1000";
        public const string ITEM_TIPO_EVALUACION_ENCURSO_NOMBRE = "EN CURSO";

        /// <summary>
        /// States of a temporary beca; "ENPROCESO" is the same text as several other in-progress
        /// states.
        /// </summary>
        public const string ITEM_BECA_TEMPORAL_ESTADO_EN_PROCESO = "ENPROCESO";
        public const string ITEM_BECA_TEMPORAL_ESTADO_USADA = "USADA";
        public const string ITEM_BECA_TEMPORAL_ESTADO_SIN_USO = "SINUSO";


        /// <summary>
        /// Data kinds for user controls, distinct from the "TD" codes above; VERDAD has no
        /// counterpart there.
        /// </summary>
        public const string ITEM_TIPO_DATO_CONTROL_USUARIO_NUMERO = "NUMERO";
        public const string ITEM_TIPO_DATO_CONTROL_USUARIO_TEXTO = "TEXTO";
        public const string ITEM_TIPO_DATO_CONTROL_USUARIO_VERDAD = "VERDAD";
        public const string ITEM_TIPO_DATO_CONTROL_USUARIO_FECHA = "FECHA";

        //codigos para cuenta de un usuario
        public const string ITEM_CUENTA_ACTIVA = "CUEACTIVA";
        /// <summary>
        /// With ITEM_CUENTA_ACTIVA just above, four account states, each starting with "CUE".
        /// </summary>
        public const string ITEM_CUENTA_INACTIVA = "CUEINACTIVA";
        public const string ITEM_CUENTA_BLOQUEADA = "CUEBLOQUEADA";
        public const string ITEM_CUENTA_CADUCADA = "CUECADUCADA";

        public const string ITEM_APLICA_SERVICIO_CALENDARIZACION = "CALENDARIZACION";
        public const string ITEM_APLICA_SERVICIO_PARAMETRIZACION = "PARAMETRIZACION";



        public const string ITEM_TIPO_DATO_AMBITO_ENTRADA = "ENTRADA";
        public const string ITEM_TIPO_DATO_AMBITO_SALIDA = "SALIDA";




        public const string SERVICIO_MATRICULA = "SOLICITUDMAT";
        public const string SERVICIO_RECONOCIMIENTO_ESTUDIOS = "SOLICITUDREC";

        //autorizaciones codigo
        public const string CODIGO_TIPO_AUTORIZACION_PARA_ADMISION_ESTUDIANTIL = "AUTMEP001";
        /// <summary>
        /// Second names for autorizacion kinds: AUTCSC001, AUTCSP001 and AUTFDP001 here, and
        /// AUTMEP001 on the line before, equal the ITEM_TIPO_AUTORIZACION_ values above.
        /// </summary>
        public const string CODIGO_TIPO_AUTORIZACION_PARA_COMPONENTESEDUCATIVOS_SIN_CUPO = "AUTCSC001";
        public const string CODIGO_TIPO_AUTORIZACION_PARA_COMPONENTESEDUCATIVOS_FUERA_POTENCIAL = "AUTCSP001";
        public const string CODIGO_TIPO_AUTORIZACION_PARA_MATRICULA_FUERA_PERIODO = "AUTFDP001";

        /// <summary>
        /// AUTAPI001, AUTAMA001 and AUTACO001 likewise repeat codes above, while AUTMASCOECRED is
        /// declared only here.
        /// </summary>
        public const string CODIGO_TIPO_AUTORIZACION_PARA_IMPEDIMENTO = "AUTAPI001";
        public const string CODIGO_TIPO_AUTORIZACION_NUMERO_COMPONENTES_CREDITOS = "AUTMASCOECRED";
        public const string CODIGO_ANULACION_DE_MATRICULA_ACADEMICA = "AUTAMA001";
        public const string CODIGO_ANULACION_DE_COMPONENTES_EDUCATIVOS_MATRICULADOS = "AUTACO001";

        /// <summary>
        /// Three-letter codes for note entry by estudiante, componente or paralelo, as the field
        /// names state.
        /// </summary>
        public const string CODIGO_TIPO_AUTORIZACION_INGRESO_NOTA_ESTUDIANTE = "EST";
        public const string CODIGO_TIPO_AUTORIZACION_INGRESO_NOTA_COMPONENTE = "COE";
        public const string CODIGO_TIPO_AUTORIZACION_INGRESO_NOTA_PARALELO = "PRL";

        public const string CODIGO_PROVINCIA_NO_APLICA = "NOAPLICA";

        /// <summary>
        /// Whole and decimal number kinds, a third set of data-kind words beside the TD codes and
        /// the user control codes.
        /// </summary>
        public const string ITEM_TIPO_DATO_ENTERO = "ENTERO";
        public const string ITEM_TIPO_DATO_DECIMAL = "DECIMAL";

        //aproximaciones
        public const string ITEM_METODO_APROX_TRUNCAMIENTO = "TRUNCAMIENTO";
        public const string ITEM_METODO_APROX_REDONDEODECIMAL = "REDONDEODECIMAL";
        public const string ITEM_METODO_APROX_REDONDEOENTERO = "REDONDEOENTERO";


        /// <summary>
        /// Evaluation system states; the inactive field is named INACACTIVO and holds "INACTIVO".
        /// </summary>
        public const string ITEM_ESTADOSISEVAL_ACTIVO = "ACTIVO";

        public const string ITEM_ESTADOSISEVAL_INACACTIVO = "INACTIVO";
        

        public const string ITEM_ESTADO_TRAMITE_CANAL_ACTIVO = "ACTIVO";

        public const string ITEM_ESTADO_TRAMITE_CANAL_INACTIVO = "INACTIVO";

        public const string ITEM_ESTADO_USUARIO_ON_LINE_ACTIVO = "ACTIVO";

        public const string ITEM_ESTADO_USUARIO_ON_LINE_INACTIVO = "INACTIVO";

        /// <summary>
        /// Activation notification states; "SINNOTIFICAR" is one token, not "SIN NOTIFICAR".
        /// </summary>
        public const string ITEM_CATALOGO_ESTADO_ACTIVACION_SERVICIO_NOTIFICADO = "NOTIFICADO";

        public const string ITEM_CATALOGO_ESTADO_ACTIVACION_SERVICIO_SIN_NOTIFICAR = "SINNOTIFICAR";
        #endregion

        /// <summary>
        /// From here on the fields are public static, not const: they are read from this class at
        /// run time, cannot be used as switch case labels or attribute arguments, and an assignment
        /// anywhere changes the value for all later readers. "S" and "SI" are different values, so
        /// a flag stored as one does not equal the other.
        /// </summary>
        public static string ITEM_VALOR_SI = "S";
        public static string ITEM_VALOR_NO = "N";
        public static string ITEM_VALOR_COMPLETO_SI = "SI";

        public static string ITEM_NIVEL_RESTRICCION_SUGERIDO = "SUGERIDO";
        public static string ITEM_NIVEL_RESTRICCION_RESTRICTIVO = "RESTRICTIVO";

        /// <summary>
        /// Several of these identifiers contain accented letters such as Ó, É and Á, which C#
        /// accepts; code that refers to them must spell the names with the same characters.
        /// </summary>
        public static string CVN_TIPO_DE_RECONOCIMIENTO_DE_ESTUDIO = "TRECEST";
        public static string CVN_SUBTIPO_DE_RECONOCIMIENTO_DE_ESTUDIO = "STRECEST";
        public static string CVN_NIVELES_DE_CONOCIMIENTO = "NIVCNC";
        public static string CVN_RANGO_DE_VALORES_PARA_VALIDACIÓN = "RANVALVAL";
        public static string CVN_CENTRO_UNIVERSITARIO = "CENUNI";
        public static string CVN_PROGRAMA_ACADÉMICO = "PROACAD";
        public static string CVN_MODALIDAD = "MOD";
        public static string CVN_NIVEL_ACADÉMICO = "NAC";
        public static string CVN_ENTREGA_DE_MATERIAL = "ENTMAT";
        public static string CVN_ÁREA_ACADÉMICA = "AREA";
        public static string CVN_UNIDAD_ACADÉMICA = "UOP";

        /// <summary>
        /// Validation kinds; "MANUAL" matches ITEM_TIPO_ASIGNACION_MANUAL.
        /// </summary>
        public static string ITEM_TIPO_VALIDACION_MANUAL = "MANUAL";
        public static string ITEM_TIPO_VALIDACION_SIN_VALIDACION = "SINVALIDACION";

        //InfoRptCalificacion
        public static string CODIGO_TIPO_REPORTE_PARALELO = "REPORTEPORPARALELO";
        public static string CODIGO_TIPO_REPORTE_VAR_PROG = "REPORTEPORVARPROG";
        public static string CODIGO_TIPO_REPORTE_HIST_ING_RES = "REPORTEHISINGRES";

        /// <summary>
        /// Display texts rather than codes: mixed case, spaces and accents, so comparisons need the
        /// exact text, including "Académico".
        /// </summary>
        public static string CODIGO_NOMBRE_TIPO_RESPONSABLE_PRA = "Programa Académico";
        public static string CODIGO_NOMBRE_TIPO_RESPONSABLE_AREA = "Area de Formación";
        public static string CODIGO_NOMBRE_TIPO_RESPONSABLE_UOP = "Unidad Académica";

        public static string CODIGO_TIPO_SISTEMA_INTERNO = "SISINTERNO";
        public static string CODIGO_TIPO_SISTEMA_EXTERNO = "SISEXTERNO";

        /// <summary>
        /// Certification codes: expediente is CERT0002 and notas is CERT0001, in the reverse order
        /// of their declaration.
        /// </summary>
        public static string CODIGO_CERTIFICACION_EXP_ACADEMICO = "CERT0002";
        public static string CODIGO_CERTIFICACION_NOTAS = "CERT0001";

        /// <summary>
        /// The field names say NOMBRE, but the values are the short codes PRE01 and POST01.
        /// </summary>
        public static string CODIGO_NOMBRE_NIVEL_ACADEMICO_PREGRADO = "PRE01";
        public static string CODIGO_NOMBRE_NIVEL_ACADEMICO_POSTGRADO = "POST01";

        public static string CODIGO_TRAMITES_SOLICITUD_MATRICULA = "TRAMSOLMAT";
        
        public static string CODIGO_SAEL = "SAEL";


      
        #endregion
    }
}
