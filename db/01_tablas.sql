-- Tablas del esquema Syllabus (forma PostgreSQL de las tablas Oracle). Ids enteros; las
-- secuencias SSGA_* también las pide la aplicación (PKG_ADM_SECUENCIA) para fijar ids y códigos.

-- Catálogos y sus ítems (PKG_ADM_CATALOGO).
CREATE TABLE tadm_catalogo (
    cat_id          serial PRIMARY KEY,
    cat_codigo      text NOT NULL UNIQUE,
    cat_nombre      text NOT NULL,
    cat_descripcion text,
    cat_estado      text NOT NULL DEFAULT 'ACTIVO'
);

CREATE TABLE tadm_item_catalogo (
    itc_id          serial PRIMARY KEY,
    itc_cat_id      integer NOT NULL REFERENCES tadm_catalogo,
    itc_codigo      text NOT NULL,
    itc_nombre      text NOT NULL,
    itc_descripcion text,
    itc_guid        text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    itc_estado      text NOT NULL DEFAULT 'ACTIVO',
    UNIQUE (itc_cat_id, itc_codigo)
);

-- Personas (solo lo que se muestra como responsable de un edificio).
CREATE TABLE tsga_persona (
    ent_id               serial PRIMARY KEY,
    per_primer_nombre    text NOT NULL,
    per_segundo_nombre   text,
    per_primer_apellido  text NOT NULL,
    per_segundo_apellido text
);

-- Centros universitarios (sedes).
CREATE TABLE tsga_centro_universitario (
    cen_id          serial PRIMARY KEY,
    cen_codigo      text NOT NULL UNIQUE,
    cen_nombre      text NOT NULL,
    cen_descripcion text,
    cen_direccion   text,
    cen_guid        text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    cen_tipo_centro integer REFERENCES tadm_item_catalogo,
    cen_tipo_sede   integer NOT NULL REFERENCES tadm_item_catalogo,
    cen_estado      text NOT NULL DEFAULT 'ACTIVO'
);

-- Edificios, sus aulas y los recursos de cada aula.
CREATE SEQUENCE ssga_edificio;
CREATE TABLE tsga_edificio (
    edi_id               integer PRIMARY KEY DEFAULT nextval('ssga_edificio'),
    edi_codigo           text NOT NULL UNIQUE,
    edi_nombre           text NOT NULL,
    edi_cen_id           integer NOT NULL REFERENCES tsga_centro_universitario,
    edi_numero           integer NOT NULL,
    edi_num_pisos        integer NOT NULL,
    edi_num_aulas        integer NOT NULL,
    edi_ent_id           integer REFERENCES tsga_persona,
    edi_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_aula;
CREATE TABLE tsga_aula (
    aul_id               integer PRIMARY KEY DEFAULT nextval('ssga_aula'),
    aul_edi_id           integer NOT NULL REFERENCES tsga_edificio,
    aul_tipo_id          integer NOT NULL REFERENCES tadm_item_catalogo,
    aul_codigo           text NOT NULL UNIQUE,
    aul_nombre           text NOT NULL,
    aul_capacidad        integer NOT NULL,
    aul_piso             integer NOT NULL,
    aul_numero           integer NOT NULL,
    aul_estado           integer NOT NULL REFERENCES tadm_item_catalogo,
    aul_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_aula_recurso;
CREATE TABLE tsga_aula_recurso (
    are_id               integer PRIMARY KEY DEFAULT nextval('ssga_aula_recurso'),
    are_aul_id           integer NOT NULL REFERENCES tsga_aula,
    are_recurso          integer NOT NULL REFERENCES tadm_item_catalogo,
    are_cantidad         integer NOT NULL,
    are_version_registro integer NOT NULL DEFAULT 1
);

-- Tipos de contenido que se pueden adjuntar a un trámite (PKG_SGA_TIPO_CONTENIDO): la extensión
-- del archivo, sin el punto.
CREATE TABLE tsga_tipo_contenido (
    tca_id   serial PRIMARY KEY,
    tca_tipo text NOT NULL UNIQUE
);

-- Personas, estudiantes, empleados y organizaciones
-- Cada persona u organización es un ente (identificación, tipo, nacionalidad, guid: columnas ent_*
-- de su tabla); los ids de los entes salen de SSGA_ENTE, así direcciones, teléfonos y correos de
-- personas y organizaciones no se confunden.
CREATE SEQUENCE ssga_ente;
ALTER TABLE tsga_persona ALTER COLUMN ent_id SET DEFAULT nextval('ssga_ente');

ALTER TABLE tsga_persona
    ADD COLUMN ent_tipo_ente_id            integer REFERENCES tadm_item_catalogo,
    ADD COLUMN ent_identificacion_tipo_id  integer REFERENCES tadm_item_catalogo,
    ADD COLUMN ent_identificacion          text UNIQUE,
    ADD COLUMN ent_principal               text NOT NULL DEFAULT 'S',
    ADD COLUMN ent_nacionalidad_id         integer REFERENCES tadm_item_catalogo,
    ADD COLUMN ent_nombre                  text,
    ADD COLUMN ent_guid                    text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    ADD COLUMN ent_version_registro        integer NOT NULL DEFAULT 1,
    ADD COLUMN per_estado_civil_id         integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_genero_id               integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_tipo_sangre_id          integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_fecha_nacimiento        timestamp,
    ADD COLUMN per_pais_nacimiento_id      integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_provincia_nacimiento_id integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_canton_nacimiento_id    integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_parroquia_nacimiento_id integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_con_quien_vive          integer,
    ADD COLUMN per_residente               text NOT NULL DEFAULT 'N',
    ADD COLUMN per_discapacidad_id         integer REFERENCES tadm_item_catalogo,
    ADD COLUMN per_discapacidad_porcentaje integer NOT NULL DEFAULT 0,
    ADD COLUMN per_libreta_militar         text,
    ADD COLUMN per_numero_conadis          text,
    ADD COLUMN per_version_registro        integer NOT NULL DEFAULT 1;

-- Datos propios del estudiante (etnia, enfermedad catastrófica, información de la vivienda).
CREATE TABLE tsga_estudiante (
    ent_id                      integer PRIMARY KEY REFERENCES tsga_persona,
    edt_etnia                   integer REFERENCES tadm_item_catalogo,
    edt_enf_catastrofica        text NOT NULL DEFAULT 'N',
    ipd_tipo_vivienda           integer REFERENCES tadm_item_catalogo,
    ipd_vehiculo_propio         text,
    ipd_tarjeta_credito         text,
    ipd_ingreso_mensual         integer REFERENCES tadm_item_catalogo,
    ipd_num_per_nucleo_familiar integer,
    edt_version_registro        integer NOT NULL DEFAULT 1
);

-- Roles de una persona (ítems de TIPOUSR: ESTUDIANTE, EMPLEADO, DOCENTE...).
CREATE TABLE tsga_persona_rol (
    pro_id               serial PRIMARY KEY,
    pro_ent_id           integer NOT NULL REFERENCES tsga_persona,
    pro_rol_id           integer NOT NULL REFERENCES tadm_item_catalogo,
    pro_version_registro integer NOT NULL DEFAULT 1,
    UNIQUE (pro_ent_id, pro_rol_id)
);

-- Direcciones, teléfonos y correos de los entes; un teléfono puede ser de una dirección.
CREATE TABLE tsga_direccion (
    dir_id               serial PRIMARY KEY,
    dir_ent_id           integer NOT NULL,
    dir_tipo_id          integer REFERENCES tadm_item_catalogo,
    dir_pais_id          integer REFERENCES tadm_item_catalogo,
    dir_provincia_id     integer REFERENCES tadm_item_catalogo,
    dir_canton_id        integer REFERENCES tadm_item_catalogo,
    dir_parroquia_id     integer REFERENCES tadm_item_catalogo,
    dir_zona             integer REFERENCES tadm_item_catalogo,
    dir_calle_principal  text,
    dir_calle_secundaria text,
    dir_barrio           text,
    dir_edificio         text,
    dir_piso             integer,
    dir_departamento     text,
    dir_oficina          text,
    dir_referencia       text,
    dir_numero           text,
    dir_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    dir_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_telefono (
    tel_id               serial PRIMARY KEY,
    tel_ent_id           integer NOT NULL,
    tel_dir_id           integer REFERENCES tsga_direccion ON DELETE CASCADE,
    tel_operadora        integer REFERENCES tadm_item_catalogo,
    tel_codigo_pais      text,
    tel_codigo_local     text,
    tel_numero_usuario   text,
    tel_tipo             integer REFERENCES tadm_item_catalogo,
    tel_extension        integer NOT NULL DEFAULT 0,
    tel_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    tel_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_correo_electronico (
    cel_id               serial PRIMARY KEY,
    cel_ent_id           integer NOT NULL,
    cel_mail             text NOT NULL,
    cel_tipo             integer REFERENCES tadm_item_catalogo,
    cel_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    cel_version_registro integer NOT NULL DEFAULT 1
);

-- Formación académica, información laboral, con quién vive y formas de financiamiento de una persona.
CREATE TABLE tsga_formacion_academica (
    fac_id                 serial PRIMARY KEY,
    fac_ent_id             integer NOT NULL,
    fac_ent_id_org         integer,
    fac_nombre_titulo      text,
    fac_especialidad       integer REFERENCES tadm_item_catalogo,
    fac_grado_academico    integer REFERENCES tadm_item_catalogo,
    fac_puntaje_graduacion text,
    fac_grado_ciclo        integer,
    fac_abr_titulo         integer REFERENCES tadm_item_catalogo,
    fac_titulo_principal   text NOT NULL DEFAULT 'N',
    fac_version_registro   integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_informacion_laboral (
    inl_id                    serial PRIMARY KEY,
    inl_ent_id                integer NOT NULL,
    inl_tipo_empleo           integer REFERENCES tadm_item_catalogo,
    inl_nombre_empresa        text,
    inl_cargo                 text,
    inl_persona_referencia    text,
    inl_telefono              text,
    inl_extension             integer,
    inl_trabajo_actual        text NOT NULL DEFAULT 'N',
    inl_fecha_inicio          timestamp,
    inl_fecha_fin             timestamp,
    inl_jornada_laboral       text,
    inl_tipo_empleo_ingresado text,
    inl_anios_labor           integer,
    inl_ingreso_mensual       numeric,
    inl_version_registro      integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_vive_con (
    pvc_id               serial PRIMARY KEY,
    pvc_ent_id           integer NOT NULL,
    pvc_vive_con         integer NOT NULL REFERENCES tadm_item_catalogo,
    pvc_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_estud_forma_finan (
    eff_id                        serial PRIMARY KEY,
    eff_ent_id                    integer NOT NULL,
    eff_forma_financiamiento      integer REFERENCES tadm_item_catalogo,
    eff_otra_forma_financiamiento text,
    eff_version_registro          integer NOT NULL DEFAULT 1
);

-- Información socioeconómica de una persona (PKG_SGA_ENT_NO_PERS, una fila por ente con el tipo de
-- vivienda): sus ítems (bienes, ingresos) y los servicios de su vivienda.
CREATE TABLE tsga_ent_no_pers (
    ent_id               integer PRIMARY KEY REFERENCES tsga_persona,
    enp_ivi_tipo         integer,
    enp_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_inf_socio_economica (
    ise_id               serial PRIMARY KEY,
    ise_ent_id           integer NOT NULL REFERENCES tsga_ent_no_pers ON DELETE CASCADE,
    ise_valor_estimado   integer,
    ise_tipo             integer,
    ise_sub_tipo         integer,
    ise_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_inf_vivienda (
    ivi_id               serial PRIMARY KEY,
    ivi_ent_id           integer NOT NULL REFERENCES tsga_ent_no_pers ON DELETE CASCADE,
    ivi_tipo             integer,
    ivi_servicio         integer,
    ivi_version_registro integer NOT NULL DEFAULT 1
);

-- Organizaciones (entes con código y nombres), sus tipos y sus contactos (personas con un cargo).
CREATE TABLE tsga_organizacion (
    ent_id                     integer PRIMARY KEY DEFAULT nextval('ssga_ente'),
    ent_tipo_ente_id           integer REFERENCES tadm_item_catalogo,
    ent_identificacion_tipo_id integer REFERENCES tadm_item_catalogo,
    ent_identificacion         text UNIQUE,
    ent_nacionalidad_id        integer REFERENCES tadm_item_catalogo,
    org_codigo                 text UNIQUE,
    org_nombre_legal           text,
    org_nombre_comercial       text,
    org_descripcion            text,
    org_guid                   text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    org_version_registro       integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_organizacion_tipo (
    ort_id               serial PRIMARY KEY,
    ort_org_id           integer NOT NULL REFERENCES tsga_organizacion,
    ort_tipo             integer NOT NULL REFERENCES tadm_item_catalogo,
    ort_clasificacion    integer REFERENCES tadm_item_catalogo,
    ort_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_contacto (
    orc_id               serial PRIMARY KEY,
    orc_org_id           integer NOT NULL REFERENCES tsga_organizacion,
    orc_ent_id           integer NOT NULL REFERENCES tsga_persona,
    cnt_cargo            text,
    orc_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_organizacion_interna (
    ori_id     serial PRIMARY KEY,
    ori_nombre text NOT NULL
);

-- Impedimentos de un ente (financieros o no).
CREATE TABLE tsga_impedimento (
    imp_id         serial PRIMARY KEY,
    imp_ent_id     integer NOT NULL,
    imp_financiero text NOT NULL DEFAULT 'S',
    imp_activo     text NOT NULL DEFAULT 'S'
);

-- Expediente de un estudiante en una variación de estructura curricular (ecv_id) y un centro, con
-- su estado (ítem de ESTADOPROGEXP).
CREATE TABLE tsga_expediente (
    exp_id       serial PRIMARY KEY,
    ecv_id       integer NOT NULL,
    ent_id_edt   integer NOT NULL REFERENCES tsga_persona,
    exp_fecha    timestamp NOT NULL DEFAULT localtimestamp,
    exp_estado   integer REFERENCES tadm_item_catalogo,
    cen_id       integer REFERENCES tsga_centro_universitario,
    exp_guid     text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Catálogos, jerarquías y listas de consulta sin otro dueño
-- Columnas que leen los DAO de catálogos: el catálogo padre y el ítem padre forman las jerarquías
-- (país -> provincia -> cantón -> parroquia; la ciudad, bajo el cantón).
ALTER TABLE tadm_catalogo
    ADD COLUMN cat_editable      text NOT NULL DEFAULT 'S',
    ADD COLUMN cat_empresa       integer NOT NULL DEFAULT 1,
    ADD COLUMN cat_padre         integer REFERENCES tadm_catalogo,
    ADD COLUMN cat_cache_timeout integer NOT NULL DEFAULT 0;

ALTER TABLE tadm_item_catalogo
    ADD COLUMN itc_id_padre  integer REFERENCES tadm_item_catalogo,
    ADD COLUMN itc_localidad text;

-- Escalas (PKG_SGA_ESCALA), tutorías (PKG_SGA_TUTORIA) y estados de las solicitudes de trámites
-- académicos (PKG_SGA_TAC_ESTADO), leídas por sus listas de consulta.
CREATE TABLE tsga_escala (
    esc_id     serial PRIMARY KEY,
    esc_nombre text NOT NULL UNIQUE
);

CREATE TABLE tsga_tutoria (
    tut_id     serial PRIMARY KEY,
    tut_nombre text NOT NULL UNIQUE
);

CREATE TABLE tsga_tac_estado (
    tae_id          serial PRIMARY KEY,
    tae_codigo      text NOT NULL UNIQUE,
    tae_nombre      text NOT NULL,
    tae_descripcion text
);

-- Programas académicos, estructuras curriculares y componentes educativos
-- Modalidades, niveles académicos, formas de aprobación y sistemas de estudio.
CREATE TABLE tsga_modalidad (
    mod_id             serial PRIMARY KEY,
    mod_codigo         text NOT NULL UNIQUE,
    mod_nombre         text NOT NULL,
    mod_descripcion    text,
    mod_fecha_creacion date NOT NULL DEFAULT current_date,
    mod_guid           text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tsga_nivel_academico (
    nac_id          serial PRIMARY KEY,
    nac_codigo      text NOT NULL UNIQUE,
    nac_nombre      text NOT NULL,
    nac_descripcion text,
    nac_nivel       text,
    nac_guid        text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tsga_forma_aprobacion (
    fap_id     serial PRIMARY KEY,
    fap_codigo text NOT NULL UNIQUE,
    fap_nombre text NOT NULL
);

CREATE TABLE tsga_sistema_estudio (
    sie_id              serial PRIMARY KEY,
    sie_codigo          text NOT NULL UNIQUE,
    sie_nombre          text NOT NULL,
    sie_fecha_creacion  date NOT NULL DEFAULT current_date,
    sie_fecha_caducidad date,
    sie_fap_id          integer NOT NULL REFERENCES tsga_forma_aprobacion,
    sie_mod_id          integer REFERENCES tsga_modalidad,
    sie_tipo_grupo      integer,
    sie_guid            text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Unidades operativas (unidades académicas); el área de formación es un ítem del catálogo AREA.
CREATE TABLE tsga_unidad_operativa (
    uop_id             serial PRIMARY KEY,
    uop_nombre         text NOT NULL UNIQUE,
    uop_descr          text,
    uop_tipo           integer,
    uop_area_formacion integer REFERENCES tadm_item_catalogo,
    uop_guid           text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Períodos académicos; pac_vigente 'S' = período activo.
CREATE SEQUENCE ssga_periodo_academico;
CREATE TABLE tsga_periodo_academico (
    pac_id               integer PRIMARY KEY DEFAULT nextval('ssga_periodo_academico'),
    pac_codigo           text NOT NULL UNIQUE,
    pac_nombre           text NOT NULL,
    pac_descripcion      text,
    pac_fecha_inicio     date NOT NULL,
    pac_fecha_fin        date NOT NULL,
    pac_estado           integer REFERENCES tadm_item_catalogo,
    pac_vigente          text NOT NULL DEFAULT 'N',
    pac_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    pac_version_registro integer NOT NULL DEFAULT 1
);

-- Programas académicos. pra_responsable es el ente emisor (ent_id); pra_periodo_pra_acad es el
-- tipo de período (ítem de catálogo); pra_estado, un ítem de ESTADOSPROGACAD.
CREATE SEQUENCE ssga_programa_academico;
CREATE TABLE tsga_programa_academico (
    pra_id                   integer PRIMARY KEY DEFAULT nextval('ssga_programa_academico'),
    pra_codigo               text NOT NULL UNIQUE,
    pra_nombre               text NOT NULL,
    pra_titulo               text NOT NULL,
    pra_uop_id               integer NOT NULL REFERENCES tsga_unidad_operativa,
    pra_sie_id               integer NOT NULL REFERENCES tsga_sistema_estudio,
    pra_mod_id               integer NOT NULL REFERENCES tsga_modalidad,
    pra_nac_id               integer NOT NULL REFERENCES tsga_nivel_academico,
    pra_fecha_aprobacion     date NOT NULL,
    pra_fecha_caducidad      date NOT NULL,
    pra_fecha_ini_activ      date,
    pra_periodo_pra_acad     integer REFERENCES tadm_item_catalogo,
    pra_tot_uni_apr          integer,
    pra_perfil               text,
    pra_competencias         text,
    pra_responsable          integer,
    pra_por_min_asistencia   numeric NOT NULL DEFAULT 0,
    pra_por_min_cuantitativa numeric NOT NULL DEFAULT 0,
    pra_numero_periodo       integer NOT NULL,
    pra_vigente              text NOT NULL DEFAULT 'S',
    pra_estado               integer REFERENCES tadm_item_catalogo,
    pra_reconocimiento       text NOT NULL DEFAULT 'N',
    pra_guid                 text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    pra_version_registro     integer NOT NULL DEFAULT 1
);

-- Centros donde se ejecuta un programa, sus requisitos (requisitos de servicio) y resoluciones.
CREATE SEQUENCE ssga_centro_stu_ejecucion;
CREATE TABLE tsga_centro_stu_ejecucion (
    cee_id               integer PRIMARY KEY DEFAULT nextval('ssga_centro_stu_ejecucion'),
    cee_pra_id           integer NOT NULL REFERENCES tsga_programa_academico,
    cee_cen_id           integer NOT NULL REFERENCES tsga_centro_universitario,
    cee_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    cee_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_requi_progra_academico;
CREATE TABLE tsga_requi_progra_academico (
    par_id               integer PRIMARY KEY DEFAULT nextval('ssga_requi_progra_academico'),
    par_pra_id           integer NOT NULL REFERENCES tsga_programa_academico,
    par_srq_id           integer NOT NULL,
    par_obligatorio      text NOT NULL DEFAULT 'N',
    par_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_resolucion;
CREATE TABLE tsga_resolucion (
    res_id                integer PRIMARY KEY DEFAULT nextval('ssga_resolucion'),
    res_pra_id            integer NOT NULL REFERENCES tsga_programa_academico,
    res_numero_resolucion text NOT NULL,
    res_ent_id            integer NOT NULL,
    res_guid              text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    res_version_registro  integer NOT NULL DEFAULT 1
);

-- Estructura curricular de un programa y sus variaciones.
CREATE SEQUENCE ssga_estructura_curricular;
CREATE TABLE tsga_estructura_curricular (
    ecu_id               integer PRIMARY KEY DEFAULT nextval('ssga_estructura_curricular'),
    ecu_pra_id           integer NOT NULL UNIQUE REFERENCES tsga_programa_academico,
    ecu_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_ecu_variacion;
CREATE TABLE tsga_ecu_variacion (
    ecv_id               integer PRIMARY KEY DEFAULT nextval('ssga_ecu_variacion'),
    ecv_ecu_id           integer NOT NULL REFERENCES tsga_estructura_curricular,
    ecv_nombre           text NOT NULL,
    ecv_descripcion      text,
    ecv_fecha_desde      date NOT NULL,
    ecv_fecha_hasta      date,
    ecv_total_creditos   integer NOT NULL DEFAULT 0,
    ecv_ent_id           integer,
    ecv_vigente          text NOT NULL DEFAULT 'S',
    ecv_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    ecv_version_registro integer NOT NULL DEFAULT 1
);

-- Oferta de programas por período: etiquetas de oferta y variaciones ofertadas en un centro.
CREATE TABLE tsga_oferta_etiqueta (
    oet_id     serial PRIMARY KEY,
    oet_pac_id integer NOT NULL REFERENCES tsga_periodo_academico,
    oet_nombre text NOT NULL
);

CREATE SEQUENCE ssga_oferta_variacion;
CREATE TABLE tsga_oferta_variacion (
    ofv_id               integer PRIMARY KEY DEFAULT nextval('ssga_oferta_variacion'),
    ofv_pac_id           integer NOT NULL REFERENCES tsga_periodo_academico,
    ofv_ecv_id           integer NOT NULL REFERENCES tsga_ecu_variacion,
    ofv_cee_id           integer NOT NULL REFERENCES tsga_centro_stu_ejecucion,
    ofv_oet_id           integer REFERENCES tsga_oferta_etiqueta,
    ofv_version_registro integer NOT NULL DEFAULT 1
);

-- Seguridad, sesiones, sistemas y parámetros
-- Sistemas (PKG_SGA_SISTEMA), canales de acceso (PKG_SEG_CANAL).
CREATE TABLE tsga_sistema (
    sis_id               serial PRIMARY KEY,
    sis_codigo           text NOT NULL UNIQUE,
    sis_nombre           text NOT NULL,
    sis_descripcion      text,
    sis_version_software text,
    sis_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tseg_canal (
    can_id          serial PRIMARY KEY,
    can_codigo      text NOT NULL UNIQUE,
    can_nombre      text NOT NULL,
    can_descripcion text,
    can_guid        text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Usuarios (un ente con cuenta), cuentas de ingreso y su estado en cada sistema.
CREATE TABLE tseg_usuario (
    ent_id   integer PRIMARY KEY REFERENCES tsga_persona,
    usr_guid text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tseg_cuenta (
    cta_id               serial PRIMARY KEY,
    cta_login            text NOT NULL UNIQUE,
    cta_fecha_creacion   timestamp NOT NULL DEFAULT localtimestamp,
    ent_id               integer NOT NULL REFERENCES tseg_usuario,
    cta_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    cta_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tseg_cuenta_sistema (
    cts_id               serial PRIMARY KEY,
    cta_id               integer NOT NULL REFERENCES tseg_cuenta,
    sis_id               integer NOT NULL REFERENCES tsga_sistema,
    cts_estado_id        integer NOT NULL REFERENCES tadm_item_catalogo,
    cts_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    cts_version_registro integer NOT NULL DEFAULT 1,
    UNIQUE (cta_id, sis_id)
);

-- Sesiones de una cuenta en un canal; ses_fecha_fin es el cierre o, activa, su vencimiento.
CREATE TABLE tseg_sesion (
    ses_id           serial PRIMARY KEY,
    cta_id           integer NOT NULL REFERENCES tseg_cuenta,
    can_id           integer NOT NULL REFERENCES tseg_canal,
    ses_login        text NOT NULL,
    ses_estado       integer NOT NULL REFERENCES tadm_item_catalogo,
    ses_fecha_inicio timestamp NOT NULL,
    ses_fecha_fin    timestamp
);

-- Roles de un sistema (con su horario de trabajo, nulo = todo el día) y los de cada usuario.
CREATE TABLE tseg_rol (
    rol_id               serial PRIMARY KEY,
    sis_id               integer NOT NULL REFERENCES tsga_sistema,
    rol_codigo           text NOT NULL,
    rol_nombre           text NOT NULL,
    rol_descripcion      text,
    rol_activo           text NOT NULL DEFAULT 'S',
    rol_eliminacion      text NOT NULL DEFAULT 'S',
    rol_hora_inicio      time,
    rol_hora_fin         time,
    rol_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    rol_version_registro integer NOT NULL DEFAULT 1,
    UNIQUE (sis_id, rol_codigo)
);

CREATE TABLE tseg_usuario_rol (
    uro_id                integer PRIMARY KEY GENERATED BY DEFAULT AS IDENTITY,
    ent_id                integer NOT NULL REFERENCES tseg_usuario,
    rol_id                integer NOT NULL REFERENCES tseg_rol,
    uro_fecha_asignacion  timestamp NOT NULL DEFAULT localtimestamp,
    uro_fecha_vencimiento timestamp,
    uro_guid              text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Módulos, funcionalidades (transacciones) con sus recursos y acciones, permisos y menús.
CREATE TABLE tseg_modulo (
    mdl_id          serial PRIMARY KEY,
    sis_id          integer NOT NULL REFERENCES tsga_sistema,
    mdl_codigo      text NOT NULL UNIQUE,
    mdl_nombre      text NOT NULL,
    mdl_descripcion text,
    mdl_activo      text NOT NULL DEFAULT 'S',
    mdl_guid        text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tseg_funcionalidad (
    trx_id                   serial PRIMARY KEY,
    sis_id                   integer NOT NULL REFERENCES tsga_sistema,
    mdl_id                   integer NOT NULL REFERENCES tseg_modulo,
    trx_codigo_funcionalidad text NOT NULL UNIQUE,
    trx_nombre               text NOT NULL,
    trx_descripcion          text,
    trx_url                  text,
    trx_url_ayuda            text,
    trx_estado               text NOT NULL DEFAULT 'A',
    trx_guid                 text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Recursos de una funcionalidad: el nombre de una clase o de un permiso de página; rfu_tipo es
-- un ítem de catálogo opcional.
CREATE TABLE tseg_funcionalidad_recurso (
    trf_id      serial PRIMARY KEY,
    trx_id      integer NOT NULL REFERENCES tseg_funcionalidad,
    rfu_nombre  text NOT NULL,
    rfu_tipo    integer REFERENCES tadm_item_catalogo,
    trf_guid    text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Acciones (el código es la letra de IAction: C, O, E, X, A).
CREATE TABLE tseg_accion (
    acc_id     serial PRIMARY KEY,
    acc_codigo text NOT NULL UNIQUE,
    acc_nombre text NOT NULL,
    acc_guid   text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tseg_funcionalidad_accion (
    tra_id integer PRIMARY KEY GENERATED BY DEFAULT AS IDENTITY,
    trx_id integer NOT NULL REFERENCES tseg_funcionalidad,
    acc_id integer NOT NULL REFERENCES tseg_accion,
    UNIQUE (trx_id, acc_id)
);

-- Permiso de un rol (o de un usuario, ent_id) sobre una acción de una funcionalidad.
CREATE TABLE tseg_permiso (
    prm_id             serial PRIMARY KEY,
    rol_id             integer REFERENCES tseg_rol,
    ent_id             integer REFERENCES tseg_usuario,
    tra_id             integer NOT NULL REFERENCES tseg_funcionalidad_accion,
    prm_nombre         text,
    prm_autorizado     text NOT NULL DEFAULT 'S',
    prm_fecha_creacion timestamp NOT NULL DEFAULT localtimestamp,
    prm_guid           text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tseg_menu_item (
    mit_id           serial PRIMARY KEY,
    mit_codigo       text NOT NULL,
    mit_nombre       text NOT NULL,
    mit_padre_id     integer REFERENCES tseg_menu_item,
    mit_tipo         integer REFERENCES tadm_item_catalogo,
    mit_men_id       integer,
    mit_nombre_icono text,
    mit_descripcion  text,
    mit_parametro    text,
    trx_id           integer REFERENCES tseg_funcionalidad
);

-- Parámetros del sistema (PKG_ADM_PARAMETRO); categoría y tipo de dato son ítems de catálogo.
CREATE TABLE tadm_parametro (
    par_id           serial PRIMARY KEY,
    par_codigo       text NOT NULL UNIQUE,
    par_nombre       text NOT NULL,
    par_descripcion  text,
    par_valor        text,
    par_tipo_dato_id integer REFERENCES tadm_item_catalogo,
    par_editable     text NOT NULL DEFAULT 'S',
    par_categoria_id integer REFERENCES tadm_item_catalogo
);

-- Componentes educativos: sus modalidades, su reconocimiento en programas, los sistemas de estudio
-- en que están y su oferta por período. coe_tipo es un ítem de TIPOCOMPEDU; coe_eje_formacion,
-- un eje de formación.
CREATE SEQUENCE ssga_componente_educativo;
CREATE TABLE tsga_componente_educativo (
    coe_id              integer PRIMARY KEY DEFAULT nextval('ssga_componente_educativo'),
    coe_codigo          text NOT NULL UNIQUE,
    coe_nombre          text NOT NULL,
    coe_uop_id          integer NOT NULL REFERENCES tsga_unidad_operativa,
    coe_nac_id          integer NOT NULL REFERENCES tsga_nivel_academico,
    coe_area_formacion  integer REFERENCES tadm_item_catalogo,
    coe_tipo            integer REFERENCES tadm_item_catalogo,
    coe_eje_formacion   integer,
    coe_numero_creditos integer NOT NULL DEFAULT 0,
    coe_fecha_creacion  date NOT NULL DEFAULT current_date,
    coe_guid            text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE TABLE tsga_componente_modalidad (
    cmo_id     serial PRIMARY KEY,
    cmo_coe_id integer NOT NULL REFERENCES tsga_componente_educativo,
    cmo_mod_id integer NOT NULL REFERENCES tsga_modalidad,
    UNIQUE (cmo_coe_id, cmo_mod_id)
);

CREATE TABLE tsga_coe_reconocimiento (
    cre_id     serial PRIMARY KEY,
    cre_coe_id integer NOT NULL REFERENCES tsga_componente_educativo,
    cre_pra_id integer NOT NULL REFERENCES tsga_programa_academico
);

CREATE TABLE tsga_coe_sistema_estudio (
    cse_id     serial PRIMARY KEY,
    cse_coe_id integer NOT NULL REFERENCES tsga_componente_educativo,
    cse_sie_id integer NOT NULL REFERENCES tsga_sistema_estudio
);

CREATE SEQUENCE ssga_oferta_componente;
CREATE TABLE tsga_oferta_componente (
    ofc_id      integer PRIMARY KEY DEFAULT nextval('ssga_oferta_componente'),
    ofc_coe_id  integer NOT NULL REFERENCES tsga_componente_educativo,
    ofc_pac_id  integer NOT NULL REFERENCES tsga_periodo_academico,
    ofc_mod_id  integer NOT NULL REFERENCES tsga_modalidad,
    ofc_oet_id  integer REFERENCES tsga_oferta_etiqueta,
    ofc_ent_id  integer
);

-- Entradas del registro académico de un estudiante (ent_id) en un programa: el componente, su
-- modalidad y el grupo de origen; rea_estado y rea_tipo_origen son códigos (APROBADA, ORN002).
CREATE SEQUENCE ssga_registro_academico;
CREATE TABLE tsga_registro_academico (
    rea_id               integer PRIMARY KEY DEFAULT nextval('ssga_registro_academico'),
    rea_ent_id           integer NOT NULL,
    rea_pra_id           integer NOT NULL REFERENCES tsga_programa_academico,
    rea_coe_id           integer NOT NULL REFERENCES tsga_componente_educativo,
    rea_mod_id           integer NOT NULL REFERENCES tsga_modalidad,
    rea_pac_id           integer REFERENCES tsga_periodo_academico,
    rea_eje_formacion    integer,
    rea_grupo_personalizado integer,
    rea_grupo_origen     text,
    rea_estado           text NOT NULL DEFAULT 'APROBADA',
    rea_tipo_origen      text NOT NULL DEFAULT 'ORN002',
    rea_unidades_aprob   integer NOT NULL DEFAULT 0,
    rea_version_registro integer NOT NULL DEFAULT 1
);

-- Ejes de formación, requisitos, servicios y configuración del sistema.
CREATE SEQUENCE ssga_eje_formacion;
CREATE TABLE tsga_eje_formacion (
    eje_id               integer PRIMARY KEY DEFAULT nextval('ssga_eje_formacion'),
    eje_codigo           text NOT NULL UNIQUE,
    eje_nombre           text NOT NULL,
    eje_descripcion      text,
    eje_version_registro integer NOT NULL DEFAULT 1
);

-- Los componentes y las entradas del registro académico que usan un eje lo referencian
-- (PRC_OBT_EJE_CONSULTA cuenta esas referencias).
ALTER TABLE tsga_componente_educativo ADD FOREIGN KEY (coe_eje_formacion) REFERENCES tsga_eje_formacion;
ALTER TABLE tsga_registro_academico ADD FOREIGN KEY (rea_eje_formacion) REFERENCES tsga_eje_formacion;

-- Servicios, sus actividades y los ámbitos (variables de negocio) de cada actividad.
CREATE SEQUENCE ssga_servicio;
CREATE TABLE tsga_servicio (
    ser_id               integer PRIMARY KEY DEFAULT nextval('ssga_servicio'),
    ser_codigo           text NOT NULL UNIQUE,
    ser_nombre           text NOT NULL,
    ser_descripcion      text,
    ser_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    ser_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_ser_actividad;
CREATE TABLE tsga_ser_actividad (
    ase_id               integer PRIMARY KEY DEFAULT nextval('ssga_ser_actividad'),
    ase_ser_id           integer NOT NULL REFERENCES tsga_servicio,
    ase_codigo           text NOT NULL UNIQUE,
    ase_nombre           text NOT NULL,
    ase_aplica           text,
    ase_version_registro integer NOT NULL DEFAULT 1
);

-- Controles de usuario con que se edita un ámbito (CMBSIMPLE, CMBSELMUL, CHEBOX, TXTBOX, NMBFIELD).
CREATE TABLE tsga_control_usuario (
    cui_id     serial PRIMARY KEY,
    cui_codigo text NOT NULL UNIQUE,
    cui_nombre text NOT NULL
);

-- Variables de negocio; vne_origen_dato nombra la tabla o el catálogo de donde salen sus valores.
CREATE SEQUENCE ssga_variable_negocio;
CREATE TABLE tsga_variable_negocio (
    vne_id          integer PRIMARY KEY DEFAULT nextval('ssga_variable_negocio'),
    vne_codigo      text NOT NULL UNIQUE,
    vne_nombre      text NOT NULL,
    vne_origen_dato text,
    vne_cui_id      integer NOT NULL REFERENCES tsga_control_usuario
);

-- Ámbitos de una actividad de servicio: la variable y su tipo (catálogo TIPOAMBITO).
CREATE SEQUENCE ssga_ambito_sistema;
CREATE TABLE tsga_ambito_sistema (
    asi_id          integer PRIMARY KEY DEFAULT nextval('ssga_ambito_sistema'),
    asi_ase_id      integer NOT NULL REFERENCES tsga_ser_actividad,
    asi_vne_id      integer NOT NULL REFERENCES tsga_variable_negocio,
    asi_tipo_ambito integer NOT NULL REFERENCES tadm_item_catalogo
);

-- Procesos de validación, requisitos y a qué servicios, géneros y tipos de estudiante aplican.
CREATE TABLE tsga_proceso_validacion (
    pva_id     serial PRIMARY KEY,
    pva_nombre text NOT NULL UNIQUE
);

CREATE SEQUENCE ssga_requisito;
CREATE TABLE tsga_requisito (
    req_id               integer PRIMARY KEY DEFAULT nextval('ssga_requisito'),
    req_codigo           text NOT NULL UNIQUE,
    req_nombre           text NOT NULL UNIQUE,
    req_tipo_validacion  integer NOT NULL REFERENCES tadm_item_catalogo,
    req_tipo_entrega     integer NOT NULL REFERENCES tadm_item_catalogo,
    req_pva_id           integer REFERENCES tsga_proceso_validacion,
    req_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    req_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_ser_requisito;
CREATE TABLE tsga_ser_requisito (
    srq_id               integer PRIMARY KEY DEFAULT nextval('ssga_ser_requisito'),
    srq_req_id           integer NOT NULL REFERENCES tsga_requisito,
    srq_ser_id           integer NOT NULL REFERENCES tsga_servicio,
    srq_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_req_genero;
CREATE TABLE tsga_req_genero (
    rge_id               integer PRIMARY KEY DEFAULT nextval('ssga_req_genero'),
    rge_req_id           integer NOT NULL REFERENCES tsga_requisito,
    rge_genero           integer NOT NULL REFERENCES tadm_item_catalogo,
    rge_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_req_aplica;
CREATE TABLE tsga_req_aplica (
    rqa_id               integer PRIMARY KEY DEFAULT nextval('ssga_req_aplica'),
    rqa_req_id           integer NOT NULL REFERENCES tsga_requisito,
    rqa_tipo_estudiante  integer NOT NULL REFERENCES tadm_item_catalogo,
    rqa_version_registro integer NOT NULL DEFAULT 1
);

-- Calendarios de un servicio en un período (cal_pac_id: el período académico), sus actividades
-- con fechas y los valores de sus ámbitos.
CREATE SEQUENCE ssga_calendarizacion;
CREATE TABLE tsga_calendarizacion (
    cal_id               integer PRIMARY KEY DEFAULT nextval('ssga_calendarizacion'),
    cal_codigo           text NOT NULL,
    cal_nombre           text NOT NULL,
    cal_descripcion      text,
    cal_ser_id           integer NOT NULL REFERENCES tsga_servicio,
    cal_pac_id           integer NOT NULL,
    cal_fecha_registro   timestamp NOT NULL DEFAULT now(),
    cal_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_cal_ase_configuracion;
CREATE TABLE tsga_cal_ase_configuracion (
    clc_id               integer PRIMARY KEY DEFAULT nextval('ssga_cal_ase_configuracion'),
    clc_cal_id           integer NOT NULL REFERENCES tsga_calendarizacion,
    clc_ase_id           integer NOT NULL REFERENCES tsga_ser_actividad,
    clc_fecha_desde      date NOT NULL,
    clc_fecha_hasta      date NOT NULL,
    clc_vigente          char(1) NOT NULL DEFAULT 'S',
    clc_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_cal_detalle;
CREATE TABLE tsga_cal_detalle (
    cad_id               integer PRIMARY KEY DEFAULT nextval('ssga_cal_detalle'),
    cad_clc_id           integer NOT NULL REFERENCES tsga_cal_ase_configuracion,
    cad_asi_id           integer NOT NULL REFERENCES tsga_ambito_sistema,
    cad_valor_var        integer NOT NULL,
    cad_version_registro integer NOT NULL DEFAULT 1
);

-- Parametrizaciones de una actividad de servicio entre dos fechas y el valor de cada ámbito.
CREATE SEQUENCE ssga_parametrizacion;
CREATE TABLE tsga_parametrizacion (
    pam_id               integer PRIMARY KEY DEFAULT nextval('ssga_parametrizacion'),
    pam_ase_id           integer NOT NULL REFERENCES tsga_ser_actividad,
    pam_fecha_desde      date NOT NULL,
    pam_fecha_hasta      date NOT NULL,
    pam_version_registro integer NOT NULL DEFAULT 1
);

CREATE SEQUENCE ssga_pam_detalle;
CREATE TABLE tsga_pam_detalle (
    prd_id               integer PRIMARY KEY DEFAULT nextval('ssga_pam_detalle'),
    prd_pam_id           integer NOT NULL REFERENCES tsga_parametrizacion,
    prd_asi_id           integer NOT NULL REFERENCES tsga_ambito_sistema,
    prd_valor            text,
    prd_version_registro integer NOT NULL DEFAULT 1
);

-- Estructura orgánica: cargos por área, unidad operativa, nivel, modalidad y programa.
CREATE SEQUENCE ssga_estructura_organi;
CREATE TABLE tsga_estructura_organi (
    eso_id                integer PRIMARY KEY DEFAULT nextval('ssga_estructura_organi'),
    eso_tipo_cargo        integer NOT NULL REFERENCES tadm_item_catalogo,
    eso_descripcion_cargo text,
    eso_nombre_titulo     text,
    eso_area              integer,
    eso_uop_id            integer,
    eso_nac_id            integer,
    eso_mod_id            integer,
    eso_pra_id            integer
);

-- Tablas y columnas que admiten atributos extendidos, y los atributos (campos extendidos) con su
-- grupo de datos (cae_gfu_id), regla asociada y orden dentro del grupo.
CREATE TABLE tadm_tabla (
    tab_id     serial PRIMARY KEY,
    tab_nombre text NOT NULL UNIQUE
);

CREATE TABLE tadm_columna (
    col_id     serial PRIMARY KEY,
    col_tab_id integer NOT NULL REFERENCES tadm_tabla,
    col_nombre text NOT NULL,
    UNIQUE (col_tab_id, col_nombre)
);

CREATE TABLE tadm_campo_extendido (
    cae_id          serial PRIMARY KEY,
    cae_col_id      integer NOT NULL REFERENCES tadm_columna,
    cae_gfu_id      integer NOT NULL,
    cae_reg_id      integer,
    cae_etiqueta    text,
    cae_descripcion text,
    cae_orden       integer NOT NULL,
    cae_ses_id      integer
);

-- Matrícula y trámites académicos
-- Trámites académicos: tac_num_archivos y tac_tam_archivos (bytes) limitan los adjuntos de sus
-- solicitudes; el tipo es un ítem del catálogo TIPOTRAMITE.
CREATE TABLE tsga_tramite_academico (
    tac_id             serial PRIMARY KEY,
    tac_codigo         text NOT NULL UNIQUE,
    tac_nombre         text NOT NULL,
    tac_descripcion    text,
    tac_tipo_tramite   integer NOT NULL REFERENCES tadm_item_catalogo,
    tac_tiempo_gestion integer NOT NULL DEFAULT 0,
    tac_mensaje        text,
    tac_num_archivos   integer NOT NULL DEFAULT 0,
    tac_tam_archivos   integer NOT NULL DEFAULT 0,
    tac_guid           text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

-- Solicitudes de trámite; sot_numero da nombre al contenedor de sus archivos.
CREATE SEQUENCE ssga_solicitud_tramite;
CREATE TABLE tsga_solicitud_tramite (
    sot_id     integer PRIMARY KEY DEFAULT nextval('ssga_solicitud_tramite'),
    sot_numero integer NOT NULL UNIQUE,
    sot_tac_id integer NOT NULL REFERENCES tsga_tramite_academico
);

-- Archivos adjuntos de una solicitud; sta_url queda vacía mientras el archivo está solo en el
-- almacenamiento temporal.
CREATE TABLE tsga_sol_tramite_archivo (
    sta_id             serial PRIMARY KEY,
    sta_sot_id         integer NOT NULL REFERENCES tsga_solicitud_tramite,
    sta_nombre_archivo text NOT NULL,
    sta_longitud       bigint NOT NULL,
    sta_url            text,
    UNIQUE (sta_sot_id, sta_nombre_archivo)
);

-- Solicitudes de matrícula de un estudiante (ent_id de tsga_persona) en un programa académico.
CREATE SEQUENCE ssga_solicitud_matricula;
CREATE TABLE tsga_solicitud_matricula (
    smt_id     integer PRIMARY KEY DEFAULT nextval('ssga_solicitud_matricula'),
    smt_ent_id integer NOT NULL REFERENCES tsga_persona,
    smt_pra_id integer NOT NULL REFERENCES tsga_programa_academico,
    smt_fecha  date NOT NULL DEFAULT current_date
);

-- Componentes obligatorios (coe_id) que el estudiante de la solicitud no puede matricular por sus
-- impedimentos.
CREATE TABLE tsga_smt_componente_impedido (
    smi_id     serial PRIMARY KEY,
    smi_smt_id integer NOT NULL REFERENCES tsga_solicitud_matricula,
    smi_coe_id integer NOT NULL,
    UNIQUE (smi_smt_id, smi_coe_id)
);

-- Paralelos de la oferta de un componente educativo (coe_id) en un período; sus partes (teoría,
-- práctica...) con el docente y el aula que les asignó la gestión académica, y los días y horas de
-- cada parte.
CREATE SEQUENCE ssga_oferta_comp_paralelo;
CREATE TABLE tsga_oferta_comp_paralelo (
    ocp_id       integer PRIMARY KEY DEFAULT nextval('ssga_oferta_comp_paralelo'),
    ocp_coe_id   integer NOT NULL,
    ocp_pac_id   integer NOT NULL REFERENCES tsga_periodo_academico,
    ocp_paralelo integer NOT NULL
);

CREATE TABLE tsga_paralelo_parte (
    ppa_id         serial PRIMARY KEY,
    ppa_ocp_id     integer NOT NULL REFERENCES tsga_oferta_comp_paralelo,
    ppa_nombre     text NOT NULL,
    ppa_docente_id integer REFERENCES tsga_persona,
    ppa_aul_id     integer REFERENCES tsga_aula,
    ppa_vigente    text NOT NULL DEFAULT 'S'
);

CREATE TABLE tsga_parte_horario (
    pho_id           serial PRIMARY KEY,
    pho_ppa_id       integer NOT NULL REFERENCES tsga_paralelo_parte,
    pho_dia          text NOT NULL,
    pho_fecha_inicio date,
    pho_fecha_fin    date,
    pho_hora_inicio  time,
    pho_hora_fin     time,
    pho_vigente      text NOT NULL DEFAULT 'S'
);

-- ILOG: publicaciones de reglas (base de datos "ilog" de Infrastructure.BusinessRules.Ilog, aquí el esquema ilog; su cadena de
-- conexión "ilog" lo pone en el search_path). creation_date guarda DateTime.ToBinary (bigint).
CREATE SCHEMA ilog;
CREATE TABLE ilog.ruleset (
    id            serial PRIMARY KEY,
    name          text NOT NULL,
    major_version integer NOT NULL,
    minor_version integer NOT NULL,
    creation_date bigint NOT NULL,
    display_name  text,
    description   text
);
CREATE TABLE ilog.ruleset_property (
    id         serial PRIMARY KEY,
    ruleset_id integer NOT NULL REFERENCES ilog.ruleset,
    name       text NOT NULL,
    value      text
);
-- Una publicación: el flujo (pub_nombre) con su conjunto de reglas, vigente desde pub_fecha_inicio
-- hasta antes de pub_fecha_vigencia.
CREATE TABLE ilog.publicacion (
    pub_id              serial PRIMARY KEY,
    pub_nombre          text NOT NULL,
    pub_ruta_ensamblado text NOT NULL,
    pub_ruleset_id      integer NOT NULL REFERENCES ilog.ruleset,
    pub_ruleset_name    text NOT NULL,
    pub_fecha_inicio    timestamp NOT NULL,
    pub_fecha_vigencia  timestamp NOT NULL
);

-- Vocabulario de las reglas de reconocimiento (convertidores de Infrastructure.RuleConverters): tipos de estudio, áreas de
-- formación, tipos de reconocimiento de estudios y sus subtipos.
CREATE TABLE tsga_tipo_estudio (
    tes_id     serial PRIMARY KEY,
    tes_codigo text NOT NULL UNIQUE,
    tes_nombre text NOT NULL
);
CREATE TABLE tsga_area_formacion (
    afo_id     serial PRIMARY KEY,
    afo_codigo text NOT NULL UNIQUE,
    afo_nombre text NOT NULL
);
CREATE TABLE tsga_tipo_rec_estudio (
    tre_id     serial PRIMARY KEY,
    tre_codigo text NOT NULL UNIQUE,
    tre_nombre text NOT NULL
);
CREATE TABLE tsga_tre_subtipo (
    str_id     serial PRIMARY KEY,
    str_tre_id integer NOT NULL REFERENCES tsga_tipo_rec_estudio,
    str_codigo text NOT NULL UNIQUE,
    str_nombre text NOT NULL
);

-- Propiedades dinámicas de las entidades
-- Plantillas de las propiedades de una entidad (plp_codigo_entidad, p. ej. TSGA_ESTUDIANTE; el tipo
-- de dato es un ítem de ATRTIPODAT) y sus valores para cada registro (prd_id_registro) de la entidad.
CREATE TABLE tadm_plantilla_propiedad (
    plp_id               serial PRIMARY KEY,
    plp_nombre           text NOT NULL,
    plp_tipo_dato        integer NOT NULL REFERENCES tadm_item_catalogo,
    plp_codigo_entidad   text NOT NULL,
    plp_valor_defecto    text,
    plp_cod_catalogo     text,
    plp_etiqueta         text,
    plp_version_registro integer NOT NULL DEFAULT 1
);
CREATE TABLE tadm_propiedad_dinamica (
    prd_id               serial PRIMARY KEY,
    prd_plp_id           integer NOT NULL REFERENCES tadm_plantilla_propiedad,
    prd_id_registro      integer NOT NULL,
    prd_valor            text,
    prd_version_registro integer NOT NULL DEFAULT 1
);
