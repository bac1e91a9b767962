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

-- ILOG: publicaciones de reglas (base de datos "ilog" de 020, aquí el esquema ilog; su cadena de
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

-- Vocabulario de las reglas de reconocimiento (convertidores de 026): tipos de estudio, áreas de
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
