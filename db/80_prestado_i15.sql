-- Prestado por el issue 15 hasta que sus dueños lleguen a main (se borra entonces): catálogos del
-- issue 11 y PKG_SGA_UTIL.PRC_OBT_VERIFICAR_CODIGO del issue 10.

INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('CATREQ', 'Categorías de requisitos'),
    ('GENERO', 'Géneros'),
    ('TIPOAMBITO', 'Tipos de ámbito'),
    ('TIPOENTREGA', 'Tipos de entrega'),
    ('TIPOESTUDIANTE', 'Tipos de estudiante'),
    ('TIPOVALREQ', 'Tipos de validación de requisitos');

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
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo;

-- Cuántas filas de ec_tabla, salvo la de id en_id (columna ec_columna_pk), tienen el valor ec_valor
-- en ec_columna (VerificaCampoDuplicadoDao).
CREATE FUNCTION pkg_sga_util.prc_obt_verificar_codigo(
    ec_tabla text DEFAULT NULL,
    ec_columna_pk text DEFAULT NULL,
    ec_columna text DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('SELECT count(*) FROM %I WHERE %I::text = $1 AND %I <> coalesce($2, 0)',
                   lower(ec_tabla), lower(ec_columna), lower(ec_columna_pk))
        INTO sn_resultado USING ec_valor, en_id;
END
$$;
