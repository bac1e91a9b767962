-- PKG_SGA_EJE_FORMACION: ejes de formación (EjeFormacionDao).
CREATE SCHEMA pkg_sga_eje_formacion;

-- Inserta un eje de formación; con en_id usa ese id, si no toma uno nuevo.
CREATE FUNCTION pkg_sga_eje_formacion.prc_ins_eje_forma(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_eje_formacion (eje_id, eje_codigo, eje_nombre, eje_descripcion)
    VALUES (coalesce(en_id, nextval('ssga_eje_formacion')), ec_codigo, ec_nombre, ec_descripcion)
    RETURNING eje_id INTO sn_id;
END
$$;

-- Actualiza un eje si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_eje_formacion.prc_act_eje_forma(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_eje_formacion
    SET eje_codigo = ec_codigo, eje_nombre = ec_nombre, eje_descripcion = ec_descripcion,
        eje_version_registro = eje_version_registro + 1
    WHERE eje_id = en_id
      AND (en_version_registro IS NULL OR eje_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un eje; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_eje_formacion.prc_eli_eje_forma(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_eje_formacion
    WHERE eje_id = en_id
      AND (en_version_registro IS NULL OR eje_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Un eje de formación por id.
CREATE FUNCTION pkg_sga_eje_formacion.prc_obt_eje_forma(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT eje.eje_id, eje.eje_codigo, eje.eje_nombre, eje.eje_descripcion, eje.eje_version_registro
        FROM tsga_eje_formacion eje
        WHERE eje.eje_id = en_id;
END
$$;

-- Ejes cuyo código y nombre contienen ec_codigo y ec_nombre (vacíos no filtran); con en_desde y
-- en_hasta, solo esas filas (desde 1) y el total en sn_total_registros.
CREATE FUNCTION pkg_sga_eje_formacion.prc_obt_ejes_forma(
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(eje.eje_id ORDER BY eje.eje_codigo, eje.eje_id), '{}')
    INTO ids
    FROM tsga_eje_formacion eje
    WHERE (coalesce(ec_codigo, '') = '' OR eje.eje_codigo ILIKE '%' || ec_codigo || '%')
      AND (coalesce(ec_nombre, '') = '' OR eje.eje_nombre ILIKE '%' || ec_nombre || '%');
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT eje.eje_id, eje.eje_codigo, eje.eje_nombre, eje.eje_descripcion
        FROM unnest(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
             WITH ORDINALITY AS pagina (id, fila)
        JOIN tsga_eje_formacion eje ON eje.eje_id = pagina.id
        ORDER BY pagina.fila;
END
$$;

-- Cuántas filas de otras tablas usan el eje en_id (EjeFormacionCmd: está en uso si es mayor que 0).
CREATE FUNCTION pkg_sga_eje_formacion.prc_obt_eje_consulta(
    en_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    sn_resultado := pkg_sga_util.fn_contar_referencias('tsga_eje_formacion', en_id, '{}');
END
$$;
