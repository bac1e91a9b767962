-- PKG_SGA_AULA_RECURSO: recursos de un aula (AulaRecursoDao). are_recurso es el ítem del catálogo
-- AULARECUR e itc_nombre su nombre.
CREATE SCHEMA pkg_sga_aula_recurso;

-- Inserta un recurso del aula en_padre_id; con en_id usa ese id.
CREATE FUNCTION pkg_sga_aula_recurso.prc_ins_aula_recurso(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_recurso_tipo_id integer DEFAULT NULL,
    en_cantidad integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_aula_recurso (are_id, are_aul_id, are_recurso, are_cantidad)
    VALUES (coalesce(en_id, nextval('ssga_aula_recurso')), en_padre_id, en_recurso_tipo_id, en_cantidad)
    RETURNING are_id INTO sn_id;
END
$$;

-- Actualiza un recurso si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_aula_recurso.prc_act_aula_recurso(
    en_id integer DEFAULT NULL,
    en_recurso_tipo_id integer DEFAULT NULL,
    en_cantidad integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_aula_recurso
    SET are_recurso = en_recurso_tipo_id, are_cantidad = en_cantidad,
        are_version_registro = are_version_registro + 1
    WHERE are_id = en_id
      AND (en_version_registro IS NULL OR are_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un recurso si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_aula_recurso.prc_eli_aula_recurso(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_aula_recurso
    WHERE are_id = en_id
      AND (en_version_registro IS NULL OR are_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Recursos del aula en_padre_id (AulaRecursos), o el recurso en_id.
CREATE FUNCTION pkg_sga_aula_recurso.prc_obt_aula_recurso(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT are.are_id, are.are_recurso, itc.itc_nombre, are.are_cantidad, are.are_version_registro
        FROM tsga_aula_recurso are
        JOIN tadm_item_catalogo itc ON itc.itc_id = are.are_recurso
        WHERE (en_padre_id IS NULL OR are.are_aul_id = en_padre_id)
          AND (en_id IS NULL OR are.are_id = en_id)
        ORDER BY itc.itc_nombre, are.are_id;
END
$$;

-- Recursos del aula en_id (AulaRecursoList).
CREATE FUNCTION pkg_sga_aula_recurso.prc_obt_aula_recurso_id(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT are.are_id, are.are_recurso, itc.itc_nombre, are.are_cantidad
        FROM tsga_aula_recurso are
        JOIN tadm_item_catalogo itc ON itc.itc_id = are.are_recurso
        WHERE are.are_aul_id = en_id
        ORDER BY itc.itc_nombre, are.are_id;
END
$$;
