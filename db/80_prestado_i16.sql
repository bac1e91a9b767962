-- Prestado por el issue 16 hasta que el dueño (issue 11, catálogos) llegue a main: los catálogos
-- AREA, ESTADOSPROGACAD y TIPOPERIODO (tipo de período de un programa) que leen las unidades y los
-- programas académicos.
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('AREA', 'Áreas de formación'),
    ('ESTADOSPROGACAD', 'Estados de los programas académicos'),
    ('TIPOPERIODO', 'Tipos de período de los programas');

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('AREA', 'TECNICA', 'Técnica'),
    ('AREA', 'ADMINISTRATIVA', 'Administrativa'),
    ('ESTADOSPROGACAD', 'ACTIVO', 'Activo'),
    ('ESTADOSPROGACAD', 'INACTIVO', 'Inactivo'),
    ('TIPOPERIODO', 'SEMESTRE', 'Semestre'),
    ('TIPOPERIODO', 'ANIO', 'Año')) AS item (catalogo, codigo, nombre)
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
