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

-- Ejes de formación, requisitos, servicios y configuración del sistema (issue 15).
CREATE SEQUENCE ssga_eje_formacion;
CREATE TABLE tsga_eje_formacion (
    eje_id               integer PRIMARY KEY DEFAULT nextval('ssga_eje_formacion'),
    eje_codigo           text NOT NULL UNIQUE,
    eje_nombre           text NOT NULL,
    eje_descripcion      text,
    eje_version_registro integer NOT NULL DEFAULT 1
);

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
