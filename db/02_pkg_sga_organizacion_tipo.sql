-- PKG_SGA_ORGANIZACION_TIPO: tipos de una organización (OrganizacionApoyoTipoDao, OrganizacionTipoDao).
CREATE SCHEMA pkg_sga_organizacion_tipo;

-- Inserta un tipo (y su clasificación) de la organización en_padre_id.
CREATE FUNCTION pkg_sga_organizacion_tipo.prc_ins_organizacion_tipo(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_tipo integer DEFAULT NULL,
    en_clasificacion integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_organizacion_tipo (ort_id, ort_org_id, ort_tipo, ort_clasificacion)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_organizacion_tipo', 'ort_id'))), en_padre_id, en_tipo,
            nullif(en_clasificacion, 0))
    RETURNING ort_id INTO sn_id;
END
$$;

-- Actualiza un tipo si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_organizacion_tipo.prc_act_organizacion_tipo(
    en_id integer DEFAULT NULL,
    en_tipo integer DEFAULT NULL,
    en_clasificacion integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_organizacion_tipo
    SET ort_tipo = en_tipo, ort_clasificacion = nullif(en_clasificacion, 0), ort_version_registro = ort_version_registro + 1
    WHERE ort_id = en_id AND (en_version_registro IS NULL OR ort_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un tipo.
CREATE FUNCTION pkg_sga_organizacion_tipo.prc_eli_organizacion_tipo(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_organizacion_tipo
    WHERE ort_id = en_id AND (en_version_registro IS NULL OR ort_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los tipos de la organización en_padre_id, o el tipo en_id.
CREATE FUNCTION pkg_sga_organizacion_tipo.prc_obt_tipo_organizaciones(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ort_id, ort_tipo, coalesce(ort_clasificacion, 0) AS ort_clasificacion, ort_version_registro
        FROM tsga_organizacion_tipo
        WHERE (en_id IS NULL OR ort_id = en_id) AND (en_padre_id IS NULL OR ort_org_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY ort_id;
END
$$;

-- Los ítems activos del catálogo ec_codigo_catalogo (tipos de organización).
CREATE FUNCTION pkg_sga_organizacion_tipo.prc_obt_organizaciones_cat(
    ec_codigo_catalogo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_codigo, itc.itc_nombre
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = upper(ec_codigo_catalogo) AND itc.itc_estado = 'ACTIVO'
        ORDER BY itc.itc_nombre;
END
$$;
