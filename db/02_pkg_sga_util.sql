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

-- Cuántas filas de ec_tabla, salvo la de clave en_id en la columna ec_columna_pk, tienen el valor
-- ec_valor en ec_columna (VerificaCampoDuplicadoDao; sin distinguir mayúsculas ni espacios a los lados).
CREATE FUNCTION pkg_sga_util.prc_obt_verificar_codigo(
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

-- 1 si existe el procedimiento ec_nombre_procedimiento (PAQUETE.PROCEDIMIENTO), si no 0
-- (ComProcedimientoDao).
CREATE FUNCTION pkg_sga_util.prc_com_procedimiento(
    ec_nombre_procedimiento text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT least(count(*), 1) INTO sn_resultado
    FROM pg_proc pro
    JOIN pg_namespace esq ON esq.oid = pro.pronamespace
    WHERE esq.nspname || '.' || pro.proname = lower(ec_nombre_procedimiento);
END
$$;

-- 1 si existe el paquete ec_nombre_paquete, si no 0 (ComprobarPaqueteDao).
CREATE FUNCTION pkg_sga_util.prc_com_paquete(
    ec_nombre_paquete text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT least(count(*), 1) INTO sn_resultado FROM pg_namespace WHERE nspname = lower(ec_nombre_paquete);
END
$$;

-- Cuántas filas de otras tablas apuntan a la fila en_id de la tabla de la clase ec_clase (la
-- tabla T<área>_<clase> del esquema ec_esquema, o del esquema público si es nulo).
CREATE FUNCTION pkg_sga_util.prc_obt_usado(
    en_id integer DEFAULT NULL,
    ec_clase text DEFAULT NULL,
    ec_esquema text DEFAULT NULL,
    OUT sn_usado integer)
LANGUAGE plpgsql AS $$
DECLARE
    tabla text;
BEGIN
    SELECT format('%I.%I', schemaname, tablename) INTO tabla
    FROM pg_tables
    WHERE schemaname = lower(coalesce(ec_esquema, 'public')) AND tablename LIKE 't___\_' || lower(ec_clase);
    sn_usado := CASE WHEN tabla IS NULL THEN 0
                     ELSE pkg_sga_util.fn_contar_referencias(tabla, en_id, ARRAY[]::text[]) END;
END
$$;
