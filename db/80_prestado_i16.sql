-- Prestado por el issue 16 hasta que el dueño (issue 11, catálogos) llegue a main: los catálogos
-- AREA, ESTADOSPROGACAD, TIPOPERIODO (tipo de período de un programa) y TIPOCOMPEDU que leen las
-- unidades, los programas académicos y los componentes educativos.
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('AREA', 'Áreas de formación'),
    ('ESTADOSPROGACAD', 'Estados de los programas académicos'),
    ('TIPOPERIODO', 'Tipos de período de los programas'),
    ('TIPOCOMPEDU', 'Tipos de componente educativo');

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('AREA', 'TECNICA', 'Técnica'),
    ('AREA', 'ADMINISTRATIVA', 'Administrativa'),
    ('ESTADOSPROGACAD', 'ACTIVO', 'Activo'),
    ('ESTADOSPROGACAD', 'INACTIVO', 'Inactivo'),
    ('TIPOPERIODO', 'SEMESTRE', 'Semestre'),
    ('TIPOPERIODO', 'ANIO', 'Año'),
    ('TIPOCOMPEDU', 'FORMAL', 'Formal'),
    ('TIPOCOMPEDU', 'NOFORMAL', 'No formal')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo;

-- Del issue 12 (organizaciones): lo que leen las resoluciones y el ente emisor de un programa.
CREATE TABLE IF NOT EXISTS tsga_organizacion (
    ent_id               serial PRIMARY KEY,
    org_nombre_comercial text NOT NULL,
    org_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
INSERT INTO tsga_organizacion (org_nombre_comercial) VALUES ('Consejo de Educación Superior');

-- Del issue 15 (requisitos de servicio): lo que leen los requisitos de un programa.
CREATE TABLE IF NOT EXISTS tsga_requisito (
    req_id           serial PRIMARY KEY,
    req_codigo       text NOT NULL UNIQUE,
    req_nombre       text NOT NULL,
    req_tipo_entrega integer,
    req_guid         text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
CREATE TABLE IF NOT EXISTS tsga_ser_requisito (
    srq_id     serial PRIMARY KEY,
    srq_req_id integer NOT NULL REFERENCES tsga_requisito
);
INSERT INTO tsga_requisito (req_codigo, req_nombre) VALUES ('REQ001', 'Título de bachiller');
INSERT INTO tsga_ser_requisito (srq_req_id) SELECT req_id FROM tsga_requisito WHERE req_codigo = 'REQ001';

-- Del issue 10 (PKG_SGA_UTIL, PKG_ADM_SISTEMA): la verificación de código duplicado (excluye la
-- fila en_id) y la fecha del sistema.
CREATE OR REPLACE FUNCTION pkg_sga_util.prc_obt_verificar_codigo(
    ec_tabla text DEFAULT NULL,
    ec_columna_pk text DEFAULT NULL,
    ec_columna text DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('SELECT count(*) FROM %I WHERE %I::text = $1 AND %I <> $2', lower(ec_tabla), lower(ec_columna),
                   lower(ec_columna_pk))
        INTO sn_resultado USING ec_valor, coalesce(en_id, 0);
END
$$;

CREATE SCHEMA IF NOT EXISTS pkg_adm_sistema;
CREATE OR REPLACE FUNCTION pkg_adm_sistema.prc_obt_fecha_hora_sistema(
    OUT sf_fecha_hora timestamp)
LANGUAGE sql AS $$
    SELECT localtimestamp;
$$;

-- Del issue 12 (personas): el estudiante sembrado (cédula 1710034065), dueño de las entradas del
-- registro académico.
INSERT INTO tsga_persona (per_primer_nombre, per_segundo_nombre, per_primer_apellido, per_segundo_apellido)
VALUES ('Juan', 'Carlos', 'Pérez', 'López');

-- Del issue 10 (parámetros): el tamaño de página de las grillas de las búsquedas avanzadas.
CREATE TABLE IF NOT EXISTS tadm_parametro (
    par_id          serial PRIMARY KEY,
    par_codigo      text NOT NULL UNIQUE,
    par_nombre      text NOT NULL,
    par_descripcion text,
    par_valor       text,
    par_editable    text NOT NULL DEFAULT 'S'
);
INSERT INTO tadm_parametro (par_codigo, par_nombre, par_descripcion, par_valor)
VALUES ('TAMAÑO_PAGINA_GRILLA', 'Tamaño de página de las grillas', 'Filas por página', '10');

CREATE SCHEMA IF NOT EXISTS pkg_adm_parametro;
CREATE OR REPLACE FUNCTION pkg_adm_parametro.prc_obt_parametro(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT par_id, par_codigo, par_nombre, par_descripcion, par_valor, par_editable, '' AS categoria,
               '' AS tipo_dato
        FROM tadm_parametro
        WHERE par_id = en_id OR par_codigo = ec_codigo;
END
$$;

-- Del issue 10 (PKG_SGA_CENTRO_UNIVERSITARIO): los centros que leen las búsquedas de programas y aulas.
CREATE SCHEMA IF NOT EXISTS pkg_sga_centro_universitario;
CREATE OR REPLACE FUNCTION pkg_sga_centro_universitario.prc_obt_cen_uni_criteria(
    en_id integer DEFAULT NULL,
    en_tipo_centro_id integer DEFAULT NULL,
    en_tipo_sede_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cen.cen_id, cen.cen_nombre, cen.cen_codigo, cen.cen_descripcion, cen.cen_direccion,
               cen.cen_guid AS guid, coalesce(cen.cen_tipo_centro, 0) AS cen_tipo_centro,
               tce.itc_nombre AS tipo_centro_nombre, tce.itc_guid AS tipo_centro_guid, cen.cen_tipo_sede,
               tse.itc_nombre AS tipo_sede_nombre, tse.itc_guid AS tipo_sede_guid, cen.cen_estado
        FROM tsga_centro_universitario cen
        JOIN tadm_item_catalogo tse ON tse.itc_id = cen.cen_tipo_sede
        LEFT JOIN tadm_item_catalogo tce ON tce.itc_id = cen.cen_tipo_centro
        WHERE (en_id IS NULL OR cen.cen_id = en_id)
          AND (coalesce(en_tipo_centro_id, 0) = 0 OR cen.cen_tipo_centro = en_tipo_centro_id)
          AND (coalesce(en_tipo_sede_id, 0) = 0 OR cen.cen_tipo_sede = en_tipo_sede_id)
        ORDER BY cen.cen_nombre;
END
$$;
CREATE OR REPLACE FUNCTION pkg_sga_centro_universitario.prc_obt_centro_universitario(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT pkg_sga_centro_universitario.prc_obt_cen_uni_criteria(en_id => en_id);
$$;
