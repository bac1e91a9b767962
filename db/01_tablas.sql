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

-- Seguridad, sesiones, sistemas y parámetros (issue 10)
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
