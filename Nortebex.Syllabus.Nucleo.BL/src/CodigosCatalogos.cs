namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Catalogue codes and other fixed keys shared across the business layer. They are const, so
    /// each value is copied into every calling assembly at compile time. After changing a value,
    /// rebuild every assembly that uses it, or that assembly keeps the old value. Values are passed
    /// on as they are, as in ClubDeportivoLookup, so spelling, case and underscores must stay
    /// exact. No value here is longer than 15 characters.
    /// </summary>
    public static class CodigosCatalogos
    {
        #region Acercar de catalogos al Nucleo

        /// <summary>
        /// Constante que indica el codigo del catalogo TIPO TRAMITE
        /// </summary>
        public const string CATALOGO_TIPO_TRAMITE = "TIPOTRAMITE";

        /// <summary>
        /// Constante que indica el codigo del catalogo TIPO TRAMITE
        /// </summary>
        public const string CATALOGO_TIPO_TRAMITE_CANAL = "ESTADOTRAMCAN";

        /// <summary>
        /// Constante que indica el codigo del catalogo de Titulacion
        /// </summary>
        public const string CATALOGO_TITULACION = "ABREVTITULO";

        /// <summary>
        /// Constante que indica el codigo del catalogo de Estado Variacion Expediente
        /// </summary>
        public const string CATALOGO_ESTADO_VARIACION_EXPEDIENTE = "ESTADOPROGEXP";

        /// <summary>
        /// Constante que indica el codigo del catalogo de Area de Formacion
        /// </summary>
        public const string CATALOGO_AREA_FORMACION = "AREA";

        /// <summary>
        /// Codigo del catalogo tipo actividad.
        /// </summary>
        public const string CATALOGO_TIPO_ACTIVIDAD = "TIPOACT";

        /// <summary>
        /// Constante que indica el codigo del catalogo de Componente Educacional
        /// </summary>
        public const string CATALOGO_COMPONENTE_EDU = "TIPOCOMPEDU";

        /// <summary>
        /// Constante que indica el codigo del catalogo de tipo calificacion
        /// </summary>
        public const string CATALOGO_TIPOCALIFICACION = "TIPOCALIF";

        /// <summary>
        /// Constante que indica el codigo del catalogo de tipo de sistema de grupo de estudio.
        /// </summary>
        public const string CATALOGO_TIPO_GRUPO_SISTEMA_ESTUDIO = "GRUPOSISESTUDIO";

        /// <summary>
        /// Code of the catalogue of validation processes.
        /// </summary>
        public const string CATALOGO_PROCESOS_VALIDACION = "PROCESOS";

        /// <summary>
        /// Constante que indica el codigo del catalogo del estado del programa academico .
        /// </summary>
        public const string CATALOGO_ESTADO_PROGRAMA_ACADEMICO = "ESTADOSPROGACAD";

        /// <summary>
        /// Constante que indica el codigo del catalogo del estado oferta.
        /// </summary>
        public const string CATALOGO_OFERTA_ESTADO = "ESTADOOFERTA";

        /// <summary>
        /// Codigo del catalogo de rol del componente de la solicitud
        /// </summary>
        public const string CATALOGO_COMPONENTE_ROL = "ROLCOMPONENTE";

        /// <summary>
        /// Constante que indica el codigo del catalogo del estado envia a kardex.
        /// </summary>
        public const string CATALOGO_OFERTA_ACADEMICA_ESTADO = "OFERTAEST";
        /// <summary>
        /// Constante que indica el codigo del catalogo del estado numero matricula general.
        /// </summary>
        public const string CATALOGO_ESTADO_NUMEROSMATRICULA = "NUMEROMAT";

        /// <summary>
        /// Constante que indica el codigo del catalogo del tipo de matricula (primera matricula, matricula especial)
        /// </summary>
        public const string CATALOGO_TIPO_MATRICULA = "TIPOMATRIC";

        /// <summary>
        /// codigo del catalogo de estados de la solicitud de matricula del componente educativo
        /// </summary>
        public const string CATALOGO_ESTADO_COMPEDU_MATRICULA = "ESTADOCOESOLMAT";

        /// <summary>
        /// codigo del catalogo de estados de la matricula a nivel académico
        /// </summary>
        public const string CATALOGO_ESTADO_COMPEDU_MATRICULA_ACAD = "ESTCOEMATACAD";

        /// <summary>
        /// codigo del catalogo de estados de la solicitud de matricula
        /// </summary>
        public const string CATALOGO_ESTADO_SOLICITUD_MATRICULA = "ESTADOSOLMAT";

        /// <summary>
        /// Codigo del catalogo de estados de la matricula a nivel academico (Estada en la tabla act_asig_cons)
        /// </summary>
        public const string CATALOGO_ESTADO_MATRICULA_ACADEMICA = "ESTADOMATACAD";

        /// <summary>
        /// Código del catalogo de estados de aprobacion del componente
        /// </summary>
        public const string CATALOGO_ESTADO_APROBACION_COMPONENTE = "ESTAPROBCOE";

        /// <summary>
        /// Constante que indica el codigo del catalogo para las listas de componentes desde las jornadas de estudio
        /// </summary>
        public const string CATALOGO_LISTA_COMPONENTES_JORNADAS = "COETIPOJORNADA";

        //Club Deportivo
        /// <summary>
        /// Codigo del catalogo de Club Deportivo
        /// </summary>
        public const string CATALOGO_CLUB_DEPORTIVO = "CLUBDEPORTIVO";

        #region becas codigo catalogos

        /// <summary>
        /// Catalogo de tipo Parentesco Beca
        /// </summary>
        public const string CATALOGO_TIPO_PARENTESCO_BECA = "BECAPAISPARENT";
        /// <summary>
        /// Catalogo de tipo de elementos de asignacion
        /// </summary>
        public const string CATALOGO_TIPO_ELEMENTOS_ASIGNACION = "TIPOELEMASIG";
        /// <summary>
        /// Catalogo aritmético
        /// </summary>
        public const string CATALOGO_TIPO_OPERACION_ELEMENTO_ASIGNACION = "TIPOOPERACION";

        /// <summary>
        /// Catalogo de tipo de escala para elementos de asignacion
        /// </summary>
        public const string CATALOGO_TIPO_ESCALA_ELEMENTO_ASIGNACION = "TIPOESCALA";

        /// <summary>
        /// Catalogo de tipo de beneficio
        /// </summary>
        public const string CATALOGO_TIPO_BENEFICIO = "TIPOBENEFICIO";

        /// <summary>
        /// Catalogo de tipo de grupo de actividad artistica
        /// </summary>
        public const string CATALOGO_GRUPO_ARTE = "GRUPOARTE";

        /// <summary>
        /// Catalogo de tipo de programa de formacion
        /// </summary>
        public const string CATALOGO_TIPO_PROGRAMA_FORMACION = "TIPOSERPRF";

        /// <summary>
        /// Estados de Beca Temporal 
        /// </summary>
        public const string CATALOGO_BECA_TEMPORAL_ESTADO = "ESTBECATMP";        
	    /// <summary>
        /// Catalogo de roles beneficiario
        /// </summary>
        public const string CATALOGO_BENEFICIARIO = "BENEFICIARIO";
        /// <summary>
        /// Catalogo de rol del postulante
        /// </summary>
        public const string CATALOGO_POSTULANTE = "TIPOBENEFI";
        /// <summary>
        /// Catalogo del beca
        /// </summary>
        public const string CATALOGO_TIPO_BECA = "TIPOBECA";
        /// <summary>
        /// Catalogo de tipo de consumo
        /// </summary>
        public const string CATALOGO_TIPO_CONSUMO = "TIPOCONSUMO";

		/// <summary>
		/// Code of the catalogue of scholarship request states, kept with the other scholarship
		/// codes.
		/// </summary>
		public const string CATALOGO_ESTADO_SOLICITUD_BECA = "ESTSOLBECA";

		#endregion

        /// <summary>
        /// Constante que indica el codigo de catalogo tipo de unidad operativa.
        /// </summary>
        public const string CATALOGO_TIPO_UNIDAD_OPERATIVA = "TUNIDADOPE";

        /// <summary>
        /// Codigo del catalogo identificaciones principales de la solicitud de matricula del estudiante.
        /// </summary>
        public const string CATALOGO_IDENTIFICACIONES_PRINCIPALES = "IDENTPRINC";

        /// <summary>
        /// Codigo del catalogo de tipo rol persona.
        /// </summary>
        public const string CATALOGO_TIPO_ROL_PERSONA = "TIPOUSR";

        /// <summary>
        /// Constante que indica el codigo del catalogo de tipos de organizaciones
        /// </summary>
        public const string CATALOGO_TIPOS_ORGANISMOS = "TUNIDADOPE";

        /// <summary>
        /// Codigo del catalogo obtenido del Colegio
        /// </summary>
        public const string CATALOGO_COLEGIO = "COLEGIO";

        /// <summary>
        /// codigo catalogo de atributo tipo id.
        /// </summary>
        public const string CATALOGO_ATRIBUTO_TIPO_DATO = "ATRTIPODAT";

        /// <summary>
        /// codigo catalogo de Categoria de impedimento.
        /// </summary>
        public const string CATALOGO_CATEGORIA_MOTIVO_IMPEDIMENTO = "CATMOTIMP";

        #endregion

        #region CATALOGOS MANTENIMIENTO DE PERSONAS

        /// <summary>
        /// Codigo de Catalogo Forma de impartir
        /// </summary>
        public const string CATALOGO_FORMAIMPARTIR = "FORMIMPART";

        /// <summary>
        /// Codigo de Catalogo Duracion de Actividades
        /// </summary>
        public const string CATALOGO_DURACION = "DUR";

        /// <summary>
        /// Codigo de Catalogo de la lista de Paises
        /// </summary>
        public const string CATALOGO_PAIS = "PAISES";

        /// <summary>
        /// Codigo de Catalogo de la lista de Provincias (Estados)
        /// </summary>
        public const string CATALOGO_PROVINCIA = "PROVINCIA";

        /// <summary>
        /// Codigo de Catalogo de la lista de Cantones
        /// </summary>
        public const string CATALOGO_CANTON = "CANTON";

        /// <summary>
        /// Codigo de Catalogo de la lista de Ciudades
        /// </summary>
        public const string CATALOGO_CIUDAD = "CIUDAD";

        /// <summary>
        /// Codigo de Catalogo de la lista de Parroquia
        /// </summary>
        public const string CATALOGO_PARROQUIA = "PARROQUIA";

        /// <summary>
        /// Codigo de Catalogo de la lista de Tipo de Zona de Residencia
        /// </summary>
        public const string CATALOGO_ZONA_RESIDENCIA = "ZONARESIDE";

        /// <summary>
        /// Codigo de Catalogo de la lista de Tipo de Direccion
        /// </summary>
        public const string CATALOGO_TIPO_DIRECCION = "TIPODIRECC";

        /// <summary>
        /// Codigo de Catalogo de la lista de Tipo de Correo
        /// </summary>
        public const string CATALOGO_TIPO_CORREO = "TIPOCORREO";

        /// <summary>
        /// Codigo de Catalogo de la lista de Operadoras de TELEFONIA
        /// </summary>
        public const string CATALOGO_TIPO_OPERADORA = "OPERADORAS";

        /// <summary>
        /// Codigo de Catalogo de la lista de Tipo de Telefonos para Confluencia
        /// </summary>
        public const string CATALOGO_TIPO_TELEFONO = "TIPOTELEFO";

        /// <summary>
        /// Codigo de Catalogo de la lista de Niveles de Instruccion - Confluencia
        /// </summary>
        public const string CATALOGO_NIVEL_INSTRUCCION = "NIVINSTRUCCION";

        /// <summary>
        /// Codigo de Catalogo de la lista de Nacionalidades - Confluencia
        /// </summary>
        public const string CATALOGO_NACIONALIDAD = "NACIONALID";

        /// <summary>
        /// Codigo del Catalogo de la lista de Estados Civiles - Confluencia
        /// </summary>
        public const string CATALOGO_ESTADO_CIVIL = "ESTADOCIV";

        /// <summary>
        /// Codigo de Catalogo de la lista de Generos - Confluencia
        /// </summary>
        public const string CATALOGO_ESTADO_GENERO = "GENERO";

        /// <summary>
        /// Codigo de Catalogo de la lista de Tipo de Sangre - Confluencia
        /// </summary>
        public const string CATALOGO_TIPO_SANGRE = "TIPOSANGRE";

        /// <summary>
        /// Codigo de Catalogo de Estado de Activacion y desactivacion de servicios
        /// </summary>
        public const string CATALOGO_ESTADO_ACTIVACION_SERVICIO = "ESTADOACTSERV";

        /// <summary>
        /// Codigo de Catalogo de la lista de Profesionales - Confluencia
        /// </summary>
        public const string CATALOGO_PROFESION = "PROFESION";

        /// <summary>
        /// Codigo de Catalogo Vive Con
        /// </summary>
        public const string CATALOGO_VIVE_CON = "VIVECON";

        /// <summary>
        /// Codigo de Catalogo de la lista de tipo de discapacidad - Confluencia
        /// </summary>
        public const string CATALOGO_TIPO_DISCAPACIDAD = "DISCAPAC";


        /// <summary>
        /// Confluencia: Catalogo Parentesco Familiar. CODIGO: PARENTESCO
        /// </summary>
        public const string CATALOGO_PARENTESCOS = "PARENTESCO";

        /// <summary>
        /// Confluencia: Catalogo Grado Academico
        /// </summary>
        public const string CATALOGO_GRADO_ACADEMICO = "GRADOACADEMICO";

        /// <summary>
        /// Catalogo Especialidades del Colegio
        /// </summary>
        public const string CATALOGO_ESPECIALIDAD = "CARRERACOL";

        /// <summary>
        /// Catalogo Tipo Empleo
        /// </summary>
        public const string CATALOGO_TIPO_EMPLEO = "TIPOEMPLEO";

        /// <summary>
        /// Codigo de Catalogo Tipo de Institucion
        /// </summary>
        public const string CATALOGO_TIPO_INSTITUCION = "TIPOINSTITUCION";

        /// <summary>
        /// Codigo de Catalogo Tipo de Etnia
        /// </summary>
        public const string CATALOGO_TIPO_ETNIA = "TIPOETNIA";

        /// <summary>
        /// Codigo del Catalogo de Tipo de Financiamiento de Estudios
        /// </summary>
        public const string CATALOGO_TIPO_FINANCIAMIENTO_ESTUDIOS = "TIPOFINESTUDIOS";

        /// <summary>
        /// Codigo del Catalogo de Rangos de Ingresos
        /// </summary>
        public const string CATALOGO_RANGOINGRESOS = "RANGOINGRESOS";

        /// <summary>
        /// Codigo del Catalogo de Tipo de Vivienda
        /// </summary>
        public const string CATALOGO_TIPO_VIVIENDA = "TIPOVIVIENDA";

        /// <summary>
        /// Codigo del Catalogo de Servicios de Vivienda
        /// </summary>
        public const string CATALOGO_VIVIENDA_SERVICIO = "VIVIENDASERV";

        /// <summary>
        /// Codigo del Catalogo Tipo Informacion Socioeconomica
        /// </summary>
        public const string CATALOGO_INFORMACION_SOCIOECONOMICA = "TIPOINFSOCECO";
        #endregion

        #region CATALOGOS RECAUDACION

        /// <summary>
        /// codigo catalogo Bancos del Ecuador. Parte del web service de recaudacion.
        /// </summary>
        public const string CATALOGO_BANCOS = "BANCOS";

        /// <summary>
        /// Codigo del catalogo tipo de deudor
        /// </summary>
        public const string CATALOGO_TIPO_DEUDOR = "TIPODEUDOR";

        /// <summary>
        /// Codigo del catalogo que indica el tipo de documentos
        /// </summary>
        public const string CATALOGO_TIPO_DOCUMENTOS = "TIPODOCGEN";

        /// <summary>
        /// Codigo de catalogo de formas de pago
        /// </summary>
        public const string CATALOGO_FORMAS_PAGO = "FORMAPAGO";

        /// <summary>
        /// Codigo de catalogo de dias
        /// </summary>
        public const string CATALOGO_DIAS = "DIAS";

        /// <summary>
        /// Codigo de catalogo de horas en un dia
        /// </summary>
        public const string CATALOGO_HORAS_DIA = "HORASDIA";

        /// <summary>
        /// Codigo de catalogo de las partes de los componentes academicos
        /// </summary>
        public const string CATALOGO_TIPO_COMPONENTE = "PARTE";

        /// <summary>
        /// Codigo de catalogo de paralelos
        /// </summary>
        public const string CATALOGO_PARALELO = "PARALELOS";

        /// <summary>
        /// Codigo de catalogo de jornadas
        /// </summary>
        public const string CATALOGO_JORNADA = "JORNADA";

        /// <summary>
        /// Codigo de catalogo de motivos de cambio
        /// </summary>
        public const string CATALOGO_MOTIVO_CAMBIO = "MOTCAMBIO";

        /// <summary>
        /// Codigo del catalogo que indica el tipo de evaluaciones
        /// </summary>
        public const string CATALOGO_TIPO_EVALUACIONES = "TIPOEVALUA";

        /// <summary>
        /// Codigo de catalogo de tipos de centros de apoyo
        /// </summary>
        public const string CATALOGO_TIPO_CENTRO = "TIPOCENTRO";

        /// <summary>
        /// Codigo de catalogo de tipos de pago
        /// </summary>
        public const string CATALOGO_TIPO_PAGO = "TIPREFPAG";

        /// <summary>
        /// Codigo de catalogo de tipos de pago
        /// </summary>
        public const string CATALOGO_TIPO_PAGO_RECUADACION = "TIPOPAGO";

        #endregion

        #region CATALOGOS ARCHIVOS

        /// <summary>
        /// Codigo de catalogo de categoria de documentos
        /// </summary>
        public const string CATALOGO_DOCUMENTO_CATEGORIA = "CATEGDOCUM";

        /// <summary>
        /// Codigo de catalogo de tipos de sede
        /// </summary>
        public const string CATALOGO_TIPO_SEDE = "TIPOSEDE";

        /// <summary>
        /// Codigo del catalogo de tipo de reporte
        /// </summary>
        public const string CATALOGO_TIPO_REPORTE = "TIPOREPORTE";

        #endregion

        #region calificaci
        /// <summary>
        /// Codigo del catalogo de tipo de escala de calificaion
        /// </summary>
        public const string CATALOGO_TIPO_ESCALA_CALIFICACION = "TIPOESCALACALIF";

        #endregion

        #region MenuSitio
        /// <summary>
        /// Codigo del catalogo de tipo menu
        /// </summary>
        public const string CATALOGOS_TIPO_MENU = "TIPOMENU";


        /// <summary>
        /// Codigo del catalogo de tipo de reporte de tramites
        /// </summary>
        public const string CATALOGO_TIPO_REPORTE_TRAMITE = "REPTRAMITE";

        /// <summary>
        /// Codigo del catalogo tipo Duracion
        /// </summary>
        public const string CATALOGO_TIPO_DURACION = "TIPOTIEMPO";

        #endregion

        #region Reconocimiento
        /// <summary>
        /// Codigo del cagalogo tipo de reconocimiento de estudios
        /// </summary>
        public const string CATALOGO_TIPO_RECONOCIMIENTO_ESTUDIO = "TIPORECESTUDIO";

        #endregion

        /// <summary>
        /// Codigo de la organizacon interna para trmaites de reconocimiento.
        /// </summary>
        public const string CODIGO_ORGANIZACION_INTERNA = "NORTEBEX";

        /// <summary>
        /// Clave que identifica al servicio de reconocimiento de estudios en catalogos.
        /// </summary>
        public const string CODIGO_SERVICIO_RECONOCIMIENTOS = "RECONOCIMIENTO";

        /// <summary>
        /// Constante que indica el codigo del estado de la solicitud de reconocimiento
        /// </summary>
        public const string CATALOGO_ESTADO_SOLICITUD_RECONOCIMIENTO = "ESTADOSOLRECON";

        /// <summary>
        /// Codigo del catalogo de estado de los resultados de reconocimiento
        /// </summary>
        public const string CATALAGO_ESTADO_RESULTADOS_SOL_RECONOCIMIENTO = "ESTRESULRECEST";

        #region Evaluaciones y escala de calificacion
        /// <summary>
        /// Clave de tipo de registro academico por medio de evaluaciones configurado en catalogosmantenimiento
        /// </summary>
        public const string CODIGO_TIPO_ORIGEN_REGISTRO_ACADEMICO_EVALUACION = "ORN002";

        /// <summary>
        /// Clave de estado de registro academico aprobado
        /// </summary>
        public const string CODIGO_ESTADO_REGISTRO_ACADEMICO_APROBADA = "APROBADA";

        /// <summary>
        /// Clave del estado A en registro academico.
        /// </summary>
        public const string CODIGO_ESTADO_REGISTRO_ACADEMICO_A = "A";

        #endregion
        
        #region Respaldos

        /// <summary>
        /// Code of the catalogue of review entity types. Its value begins with the value of
        /// CATALOGO_TIPO_ENTE, but the two are separate codes.
        /// </summary>
        public const string CATALOGO_TIPO_ENTE_REVISION = "TIPOENTEREV";

        #endregion Respaldos

        #region actividades

        /// <summary>
        /// Code of the catalogue of external activities.
        /// </summary>
        public const string CATALOGO_ACTIVIDAD_EXTERNAS = "ACTEXTER";

        /// <summary>
        /// Code for external activity backups. It differs from CATALOGO_ACTIVIDAD_EXTERNAS only in
        /// its last letters, so check which one a lookup needs.
        /// </summary>
        public const string CATALOGO_ACTIVIDAD_EXTERNA_RESPALDO = "ACTEXTRES";

        #endregion
        #region Aulas
        /// <summary>
        /// Codido de catalogo para los estados de las aulas.
        /// </summary>
        public const string CATALOGO_ESTADO_AULA = "ESTAULA";

        /// <summary>
        /// Codigo de catalogo para los recursos de aulas.
        /// </summary>
        public const string CATALOGO_AULA_RECURSOS = "AULARECUR";

        /// <summary>
        /// Codigo de catalogo para los tipos de aulas.
        /// </summary>
        public const string CATALOGO_TIPO_AULAS = "TIPOAULAS";

        #endregion

        #region agrupaciones
        /// <summary>
        /// Code of the catalogue of organization types for groupings.
        /// </summary>
        public const string CATALOGO_ORGANIZACION_AGRUPACION = "TIPOORG";
        /// <summary>
        /// Code of the catalogue of entity types. Its value is a prefix of
        /// CATALOGO_TIPO_ENTE_REVISION, but the values are not equal, so each names its own
        /// catalogue.
        /// </summary>
        public const string CATALOGO_TIPO_ENTE = "TIPOENTE";

        #endregion

        #region Evaluaciones internas

        /// <summary>
        /// Code of the catalogue of test versions. The underscore is part of the value.
        /// </summary>
        public const string CATALOGO_VERSION_PRUEBA = "VERS_EVAL";

        #endregion

        #region Catalogos evaluacion
        /// <summary>
        /// First of the evaluation catalogue codes, here for the approximation method.
        /// </summary>
        public const string CATALOGO_METODOAPROX = "METODOAPROX";
        /// <summary>
        /// Each data-type catalogue has its own code. This is not the same value as
        /// CATALOGO_TIPO_DATO, CATALOGO_ATRIBUTO_TIPO_DATO or CATALOGO_PARAMETRO_TIPO_DATO.
        /// </summary>
        public const string CATALOGO_TIPODATOEVAL = "TIPODATOEVAL";
        /// <summary>
        /// Code of the catalogue of evaluation system states.
        /// </summary>
        public const string CATALOGO_ESTADOSISEVAL = "ESTADOSISEVAL";
        /// <summary>
        /// Code of the catalogue of system types.
        /// </summary>
        public const string CATALOGO_TIPOSISTEMA = "TIPOSISTEMA";
        #endregion

        #region Capitalización
        /// <summary>
        /// Code of the catalogue of certification types. The underscore is part of the value.
        /// </summary>
        public const string CATALOGO_TIPO_CERTIFICACION = "TIPO_CERTI";
        /// <summary>
        /// Code of the catalogue of certification states. At 15 characters, it has the longest
        /// length used here.
        /// </summary>
        public const string CATALOGO_ESTADO_CERTIFICACION = "ESTADOCERTIFICA";
        /// <summary>
        /// Code of the catalogue of role states.
        /// </summary>
        public const string CATALOGO_ESTADO_ROL = "ESTADOROL";
        /// <summary>
        /// Code of the catalogue of role actions.
        /// </summary>
        public const string CATALOGO_ROL_ACCION = "ROLACCION";
        /// <summary>
        /// Code of the catalogue of node types.
        /// </summary>
        public const string CATALOGO_TIPO_NODO = "TIPONODO";
        /// <summary>
        /// Code of the catalogue of functionality states.
        /// </summary>
        public const string CATALOGO_ESTADO_FUNCIONALIDAD = "ESTADOFUN";
        #endregion

        #region Aula Virtual

        /// <summary>
        /// Code of the catalogue of resource types for the virtual classroom.
        /// </summary>
        public const string CATALOGO_TIPO_RECURSO = "TIPORECURSO";

        #endregion

        #region Cuentas de usuario

        /// <summary>
        /// Code of the catalogue of user account states.
        /// </summary>
        public const string CATALOGO_CUENTA_ESTADO = "ESTADOCUENTA";

        #endregion

        #region Estados Proceso Académico
        /// <summary>
        /// Code of the catalogue of academic process states.
        /// </summary>
        public const string CATALOGO_ESTADO_PROCESO_ACADEMICO = "ESTADOPAC";
        #endregion

        #region Calificaciones
        /// <summary>
        /// Code of the grades data-type catalogue. The other data-type catalogues use different
        /// values.
        /// </summary>
        public const string  CATALOGO_TIPO_DATO = "TIPODATO";
        #endregion
        #region Servicios aplicables   

        /// <summary>
        /// Code of the catalogue of service states. It is distinct from
        /// CATALOGO_ESTADO_ACTIVACION_SERVICIO, and the underscore belongs to the value.
        /// </summary>
        public const string CATALOGO_ESTADO_SERVICIO = "ESTADO_SERVICIO";

        /// <summary>
        /// Code of the catalogue of service applicability.
        /// </summary>
        public const string CATALOGO_APLICABILIDAD = "ACTSERAPLICA";

        #endregion

        #region Ambitos niveles restricciones etc
        /// <summary>
        /// Code of the catalogue of scope types.
        /// </summary>
        public const string CATALOGO_TIPO_AMBITO = "TIPOAMBITO";
        /// <summary>
        /// Code of the catalogue of restriction levels.
        /// </summary>
        public const string CATALOGO_NIVEL_RESTRICCION = "NIVELRESTRIC";
        #endregion

        #region recaudacion
        /// <summary>
        /// Catalogo de tipo de convenio.
        /// </summary>
        public const string CATALOGO_TIPO_CONVENIO = "TIPOCONVENIO";


        #endregion

        /// <summary>
        /// Estados que puede tener una plantilla
        /// </summary>
        public const string CATALOGO_ESTADO_PLANTILLA= "ESTPLANT";

        /// <summary>
        /// Catalogo para consultar actividades por proceso
        /// </summary>
        public const string CATALOGO_ACTIVIDADES_PLANTILLA="CATEACTPROCESO";

        #region Admision

        /// <summary>
        /// Code of the catalogue of admission activities.
        /// </summary>
        public const string CATALOGO_ACTIVIDADES_ADMISION = "ACTADM";

        #endregion 

        #region Parametros de ayudas.

        /// <summary>
        /// Catalogo de tipos de datos de pararamteros
        /// </summary>
        public const string CATALOGO_PARAMETRO_TIPO_DATO = "PARTIPDATO";

        /// <summary>
        /// Catalogo de categorias de parametros.
        /// </summary>
        public const string CATALOGO_PARAMETRO_CATEGORIA = "CATPARAM";
        #endregion

        #region CONSTANTES GENERALES DE CATALOGOS

        /// <summary>
        /// tipo de parte para los componentes
        /// </summary>
        public const string CATALOGO_PARTE_TIPO = "TIPOPARTE";

        /// <summary>
        /// Code of the catalogue of states for pending payment queries.
        /// </summary>
        public const string CATALOGO_ESTADO_CONSULTA_PAGO_PENDIENTE = "ECONSPP";

        /// <summary>
        /// Code of the catalogue of states for responses to pending payment queries. It shares its
        /// leading characters with the code above but is a separate code.
        /// </summary>
        public const string CATALOGO_ESTADO_RESPUESTA_CONSULTA_PAGO_PENDIENTE = "ECONSRES";

        /// <summary>
        /// Code of the catalogue of requirement categories.
        /// </summary>
        public const string CATALOGO_CATEGORIA_REQUISITOS = "CATREQ";

        /// <summary>
        /// Code of the catalogue of enrollment validation types. It is distinct from
        /// CATALOGO_TIPO_VALIDACION_REQ.
        /// </summary>
        public const string CATALOGO_TIPO_VALIDACION_MATRICULA = "TIPOVALMAT";

        /// <summary>
        /// Code of the catalogue of student types.
        /// </summary>
        public const string CATALOGO_TIPO_ESTUDIANTE = "TIPOESTUDIANTE";

        /// <summary>
        /// Code of the catalogue of delivery types.
        /// </summary>
        public const string CATALOGO_TIPO_ENTREGA = "TIPOENTREGA";

        /// <summary>
        /// Code of the catalogue of requirement validation types.
        /// </summary>
        public const string CATALOGO_TIPO_VALIDACION_REQ = "TIPOVALREQ";

        #endregion

        #region CONSTANTES DE CATALOGOS FORMATOS SALIDA

        /// <summary>
        /// Codigo de catalogo de operaciones ariemticas usadas para los formatos de salida de reportes
        /// </summary>
        public const string VALOR_MAXIMO = "VALMAX";
        /// <summary>
        /// Codigo de catalogo de operaciones ariemticas usadas para los formatos de salida de reportes
        /// </summary>
        public const string VALOR_MINIMO = "VALMIN";
        /// <summary>
        /// Codigo de catalogo de operaciones ariemticas usadas para los formatos de salida de reportes
        /// </summary>
        public const string MINIMO_APROBACION = "MINAPROB";
        /// <summary>
        /// Codigo de catalogo de operaciones ariemticas usadas para los formatos de salida de reportes
        /// </summary>
        public const string REDONDEO = "RED";
        /// <summary>
        /// Codigo de catalogo de operaciones ariemticas usadas para los formatos de salida de reportes
        /// </summary>
        public const string TRUNCAR = "TRU";
        /// <summary>
        /// Codigo de catalogo de operaciones ariemticas usadas para los formatos de salida de reportes
        /// </summary>
        public const string CONJUNTO_VALORES = "CONVAL";
        /// <summary>
        /// Codigo de catalogo de convertir el resultado a numeros
        /// </summary>
        public const string NUMEROS = "NUM";
        /// <summary>
        /// Codigo de catalogo de convertir el resultado a letras
        /// </summary>
        public const string LETRAS = "LET";
        /// <summary>
        /// Codigo de catalogo de convertir el resultado a palabras
        /// </summary>
        public const string PALABRAS = "PAL";


        /// <summary>
        /// Codigo de catalogo de tipos de refencias para pago para diferenciar 
        /// si acepta o no admision para el proceso financiero
        /// </summary>
        public const string CATALOGO_ACEPTA_ADMISION = "ACEPTADMISION";

		/// <summary>
		/// Codigo de catalogo de tipos de referencia de pago para diferenciar
		/// si es aplicable o no a matricula de primera vez
		/// </summary>
		public const string CATALOGO_MATRICULA_PRIMERA_VEZ = "APLICAPRIMMAT";

        #endregion

        #region Codigos pantallas
        /// <summary>
        /// Screen codes, not catalogue codes. The two differ only in their final digit: one is for
        /// the components view of the study system and one for the credits view.
        /// </summary>
        public const string CODIGO_PANTALLAS_SISTEMA_ESTUDIO_COMPONENTES = "FA001";
        public const string CODIGO_PANTALLAS_SISTEMA_ESTUDIO_CREDITOS = "FA002";
        #endregion

        #region impedimentos  
        /// <summary>
        /// Codigo del catalogo de estado de impedimentos.
        /// </summary>
        public const string CATALOGO_ESTADO_IMPEDIMENTOS = "ESTADOIMP";

        /// <summary>
        /// Codigo del catalogo de estado de tipo de impedimentos.
        /// </summary>
        public const string CATALOGO_ESTADO_TIPO_IMPEDIMENTOS = "ESTADOTIPOIMP";

        /// <summary>
        /// Codigo del catalogo de tipo de asignacion.
        /// </summary>
        public const string CATALOGO_TIPO_ASIGNACION = "TIPOASIGNACION";

        /// <summary>
        /// codigo del eliminar impedimento.
        /// </summary>
        public const string CODIGO_ELIMINADO_IMPEDIMENTO = "IMPELIMINADO";

        #endregion

        #region autorizaciones

        /// <summary>
        /// Codigo del catalogo de estado de autorizaciones.
        /// </summary>
        public const string CATALOGO_ESTADO_AUTORIZACIONES = "ESTAUTORIZACION";

        /// <summary>
        /// Codigo del catalogo de tipos de autorizacion impedimento.
        /// </summary>
        public const string CODIGO_TIPO_AUTORIZACION_IMPEDIMENTO = "AUTAPI001";

		//Documentación de Solicitudes de Matrícula
		public const string CODIGO_TIPO_AUTORIZACION_CRUCE_HORARIO = "AUTCH001";
		/// <summary>
		/// Authorization type code for enrollment without an available place. Like most
		/// authorization codes here, it ends in 001.
		/// </summary>
		public const string CODIGO_TIPO_AUTORIZACION_SIN_CUPO = "AUTCSC001";
		/// <summary>
		/// Authorization type code for enrollment outside the potential.
		/// </summary>
		public const string CODIGO_TIPO_AUTORIZACION_FUERA_POTENCIAL = "AUTCSP001";
		/// <summary>
		/// Authorization type code for the academic program.
		/// </summary>
		public const string CODIGO_TIPO_AUTORIZACION_PROGRAMA_ACADEMICO = "AUTMEP001";
		/// <summary>
		/// Authorization type code for opening enrollment potential. Unlike the others in this
		/// group, it has no numeric suffix.
		/// </summary>
		public const string CODIGO_TIPO_AUTORIZACION_ABRIR_POTENCIAL_MATRICULA = "AUTMASCOECRED";
		/// <summary>
		/// Authorization type code for requests made outside the period.
		/// </summary>
		public const string CODIGO_TIPO_AUTORIZACION_FUERA_PERIODO = "AUTFDP001";
		#endregion

		#region anulaciones

		/// <summary>
		/// Authorization type codes for annulling an enrollment, enrolled components and a center
		/// change. They follow the same pattern as the authorization codes above, starting with AUT
		/// and ending in 001.
		/// </summary>
		public const string CODIGO_TIPO_AUTORIZACION_ANULACION_MATRICULA = "AUTAMA001";
		public const string CODIGO_TIPO_AUTORIZACION_ANULACION_COMPONENTES_MATRICULADOS = "AUTACO001";
		public const string CODIGO_TIPO_AUTORIZACION_ANULACION_CAMBIO_CENTRO = "AUTCDC001";
		#endregion

		#region dependncia autorizadora

		/// <summary>
		/// Codigo del catalogo del tipo de dependencia autorizadora.
		/// </summary>
		public const string CODIGO_TIPO_DEPENDENCIA_AUTORIZADORA = "DEPENCIA_AUTORI";

		#endregion

		#region justificaciones de autorizaciones

		/// <summary>
		/// Codigo del catalogo de tipos de justificacion para autorizacion de solicitud de ing u not
		/// </summary>
		public const string CODIGO_TIPO_JUSTIFICACION_AUT_ING_NOT = "TIPO_JUSTIFICAC";

		/// <summary>
		/// Codigo del catalogo de tipos de justificacion para la solicitud de autorizaion de ing u not
		/// </summary>
		public const string CODIGO_TIPO_JUSTIFICACION_SOL_ING_NOT = "TIPO_JUSTISOLIC";
		#endregion

		/// <summary>
		/// Mixed-case value. Ordinal comparison, the default for == and string.Equals, treats it as
		/// different from ESTADO_CANCELADA_AUTORIZACION, so use the one whose case matches the
		/// value being compared.
		/// </summary>
		public const string ESTADO_CANCELADA = "Cancelada";

		/// <summary>
		/// Upper-case form of the cancelled state, used for authorizations.
		/// </summary>
		public const string ESTADO_CANCELADA_AUTORIZACION = "CANCELADA";

        /// <summary>
        /// Codigo de catalogo de estados de la solicitd de registro en linea
        /// </summary>
        public const string CATALOGO_REGISTRO_ENLINIA = "ESTUSRENLINEA";

        /// <summary>
        /// Codigo de catálogo de tipos de cargos a estudiantes.
        /// </summary>
        public const string CATALOGO_TIPO_CARGO = "TIPOCARGOEST";
	}
}
