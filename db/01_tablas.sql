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

-- Personas, estudiantes, empleados y organizaciones (issue 12)
-- Cada persona u organización es un ente (identificación, tipo, nacionalidad) con el mismo ent_id en
-- su tabla; los ids de los entes salen de SSGA_ENTE, también los de tsga_persona.
CREATE SEQUENCE ssga_ente;
ALTER TABLE tsga_persona ALTER COLUMN ent_id SET DEFAULT nextval('ssga_ente');

CREATE TABLE tsga_ente (
    ent_id                     integer PRIMARY KEY DEFAULT nextval('ssga_ente'),
    ent_tipo_ente_id           integer REFERENCES tadm_item_catalogo,
    ent_identificacion_tipo_id integer REFERENCES tadm_item_catalogo,
    ent_identificacion         text UNIQUE,
    ent_principal              text NOT NULL DEFAULT 'S',
    ent_nacionalidad_id        integer REFERENCES tadm_item_catalogo,
    ent_nombre                 text,
    ent_guid                   text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    ent_version_registro       integer NOT NULL DEFAULT 1
);

ALTER TABLE tsga_persona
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
    ent_id                      integer PRIMARY KEY REFERENCES tsga_ente,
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
    pro_ent_id           integer NOT NULL REFERENCES tsga_ente,
    pro_rol_id           integer NOT NULL REFERENCES tadm_item_catalogo,
    pro_version_registro integer NOT NULL DEFAULT 1,
    UNIQUE (pro_ent_id, pro_rol_id)
);

-- Direcciones, teléfonos y correos de los entes; un teléfono puede ser de una dirección.
CREATE TABLE tsga_direccion (
    dir_id               serial PRIMARY KEY,
    dir_ent_id           integer NOT NULL REFERENCES tsga_ente,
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
    tel_ent_id           integer NOT NULL REFERENCES tsga_ente,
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
    cel_ent_id           integer NOT NULL REFERENCES tsga_ente,
    cel_mail             text NOT NULL,
    cel_tipo             integer REFERENCES tadm_item_catalogo,
    cel_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', '')),
    cel_version_registro integer NOT NULL DEFAULT 1
);

-- Formación académica, información laboral, con quién vive y formas de financiamiento de una persona.
CREATE TABLE tsga_formacion_academica (
    fac_id                 serial PRIMARY KEY,
    fac_ent_id             integer NOT NULL REFERENCES tsga_ente,
    fac_ent_id_org         integer REFERENCES tsga_ente,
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
    inl_ent_id                integer NOT NULL REFERENCES tsga_ente,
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
    pvc_ent_id           integer NOT NULL REFERENCES tsga_ente,
    pvc_vive_con         integer NOT NULL REFERENCES tadm_item_catalogo,
    pvc_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_estud_forma_finan (
    eff_id                        serial PRIMARY KEY,
    eff_ent_id                    integer NOT NULL REFERENCES tsga_ente,
    eff_forma_financiamiento      integer REFERENCES tadm_item_catalogo,
    eff_otra_forma_financiamiento text,
    eff_version_registro          integer NOT NULL DEFAULT 1
);

-- Información socioeconómica de una persona (PKG_SGA_ENT_NO_PERS, una fila por ente con el tipo de
-- vivienda): sus ítems (bienes, ingresos) y los servicios de su vivienda.
CREATE TABLE tsga_ent_no_pers (
    ent_id               integer PRIMARY KEY REFERENCES tsga_ente,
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
    ent_id               integer PRIMARY KEY REFERENCES tsga_ente,
    org_codigo           text NOT NULL UNIQUE,
    org_nombre_legal     text,
    org_nombre_comercial text,
    org_descripcion      text,
    org_version_registro integer NOT NULL DEFAULT 1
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
    orc_ent_id           integer NOT NULL REFERENCES tsga_ente,
    cnt_cargo            text,
    orc_version_registro integer NOT NULL DEFAULT 1
);

CREATE TABLE tsga_organizacion_interna (
    ori_id     serial PRIMARY KEY,
    ori_nombre text NOT NULL
);

-- Impedimentos de un ente (financieros o no) y vigencias de actividades que el proceso por lotes
-- marca como vigentes o no según la fecha del sistema.
CREATE TABLE tsga_impedimento (
    imp_id         serial PRIMARY KEY,
    imp_ent_id     integer NOT NULL REFERENCES tsga_ente,
    imp_financiero text NOT NULL DEFAULT 'S',
    imp_activo     text NOT NULL DEFAULT 'S'
);

CREATE TABLE tsga_act_vigencia (
    avi_id           serial PRIMARY KEY,
    avi_descripcion  text NOT NULL,
    avi_fecha_inicio timestamp NOT NULL,
    avi_fecha_fin    timestamp,
    avi_vigente      text NOT NULL DEFAULT 'N'
);
