-- PKG_SGA_UTIL: verificaciones genéricas sobre tablas.
CREATE SCHEMA pkg_sga_util;

-- Cuántas filas de la tabla ec_tabla tienen el valor ec_valor en la columna ec_columna
-- (GetCampoDuplicadoDao; p. ej. TSGA_EDIFICIO, EDI_CODIGO).
CREATE FUNCTION pkg_sga_util.prc_obt_verificar_campo(
    ec_tabla text DEFAULT NULL,
    ec_columna text DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('SELECT count(*) FROM %I WHERE %I::text = $1', lower(ec_tabla), lower(ec_columna))
        INTO sn_resultado USING ec_valor;
END
$$;

-- Uso interno: cuántas filas de otras tablas (salvo las de em_excluir) apuntan con una clave
-- foránea a la fila en_id de ec_tabla. Sirve a las verificaciones "en uso".
CREATE FUNCTION pkg_sga_util.fn_contar_referencias(ec_tabla text, en_id integer, em_excluir text[])
RETURNS integer
LANGUAGE plpgsql AS $$
DECLARE
    referencia record;
    cantidad integer;
    total integer := 0;
BEGIN
    FOR referencia IN
        SELECT con.conrelid::regclass AS tabla, att.attname AS columna
        FROM pg_constraint con
        JOIN pg_attribute att ON att.attrelid = con.conrelid AND att.attnum = con.conkey[1]
        WHERE con.contype = 'f' AND con.confrelid = ec_tabla::regclass
          AND cardinality(con.conkey) = 1
          AND NOT con.conrelid::regclass::text = ANY (em_excluir)
    LOOP
        EXECUTE format('SELECT count(*) FROM %s WHERE %I = $1', referencia.tabla, referencia.columna)
            INTO cantidad USING en_id;
        total := total + cantidad;
    END LOOP;
    RETURN total;
END
$$;
