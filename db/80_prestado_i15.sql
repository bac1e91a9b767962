-- Prestado por el issue 15 hasta que sus dueños lleguen a main (se borra entonces).
-- De issue 11: los catálogos de requisitos y ámbitos.

INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('CATREQ', 'Categorías de requisitos'),
    ('GENERO', 'Géneros'),
    ('TIPOAMBITO', 'Tipos de ámbito'),
    ('TIPOENTREGA', 'Tipos de entrega'),
    ('TIPOESTUDIANTE', 'Tipos de estudiante'),
    ('TIPOVALREQ', 'Tipos de validación de requisitos')
ON CONFLICT (cat_codigo) DO NOTHING;

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('CATREQ', 'REQING', 'Requisito de ingreso'), ('CATREQ', 'REQBEC', 'Requisito de beca'),
    ('CATREQ', 'REQRECESTUDIO', 'Requisito de reconocimiento de estudios'),
    ('CATREQ', 'REQRPRA', 'Requisito de programa académico'),
    ('GENERO', 'M', 'Masculino'), ('GENERO', 'F', 'Femenino'),
    ('TIPOAMBITO', 'ENTRADA', 'Entrada'), ('TIPOAMBITO', 'SALIDA', 'Salida'),
    ('TIPOENTREGA', 'UNICA', 'Única'), ('TIPOENTREGA', 'RECURRENTE', 'Recurrente'),
    ('TIPOESTUDIANTE', 'NUEVO', 'Nuevo'), ('TIPOESTUDIANTE', 'REGULAR', 'Regular'),
    ('TIPOESTUDIANTE', 'EXTRANJERO', 'Extranjero'),
    ('TIPOVALREQ', 'MANUAL', 'Manual'), ('TIPOVALREQ', 'SINVALIDACION', 'Sin validación')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo
ON CONFLICT (itc_cat_id, itc_codigo) DO NOTHING;

-- De issue 10 (como en su rama): el duplicado de un valor fuera de la fila en_id
-- (VerificaCampoDuplicadoDao) y el sistema por código que lee SyllabusApplication.
CREATE OR REPLACE FUNCTION pkg_sga_util.prc_obt_verificar_codigo(
    ec_tabla text DEFAULT NULL,
    ec_columna_pk text DEFAULT NULL,
    ec_columna text DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('SELECT count(*) FROM %I WHERE upper(trim(%I::text)) = upper(trim($1)) AND %I <> $2',
                   lower(ec_tabla), lower(ec_columna), lower(ec_columna_pk))
        INTO sn_resultado USING ec_valor, coalesce(en_id, 0);
END
$$;

CREATE TABLE IF NOT EXISTS tsga_sistema (
    sis_id               serial PRIMARY KEY,
    sis_codigo           text NOT NULL UNIQUE,
    sis_nombre           text NOT NULL,
    sis_descripcion      text,
    sis_version_software text,
    sis_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);

CREATE SCHEMA IF NOT EXISTS pkg_sga_sistema;

CREATE OR REPLACE FUNCTION pkg_sga_sistema.prc_obt_sistema(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sis_id, sis_nombre, sis_codigo, sis_descripcion, sis_version_software, sis_guid
        FROM tsga_sistema
        WHERE sis_id = coalesce(en_id, en_padre_id) OR sis_guid = upper(ec_guid) OR sis_codigo = ec_codigo;
END
$$;
