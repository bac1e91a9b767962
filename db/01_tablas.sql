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
