-- PKG_SGA_INF_SOCIO_ECONOMICA: ítems de la información socioeconómica de una persona (InfSEItemDao).
CREATE SCHEMA pkg_sga_inf_socio_economica;

-- Inserta un ítem del ente en_padre_id.
CREATE FUNCTION pkg_sga_inf_socio_economica.prc_ins_inf_socio_economica(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_ise_valor_estimado integer DEFAULT NULL,
    en_ise_tipo integer DEFAULT NULL,
    en_ise_sub_tipo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_inf_socio_economica (ise_id, ise_ent_id, ise_valor_estimado, ise_tipo, ise_sub_tipo)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_inf_socio_economica', 'ise_id'))), en_padre_id, en_ise_valor_estimado, en_ise_tipo, en_ise_sub_tipo)
    RETURNING ise_id INTO sn_id;
END
$$;

-- Actualiza un ítem si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_inf_socio_economica.prc_act_inf_socio_economica(
    en_id integer DEFAULT NULL,
    en_ise_valor_estimado integer DEFAULT NULL,
    en_ise_tipo integer DEFAULT NULL,
    en_ise_sub_tipo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_inf_socio_economica
    SET ise_valor_estimado = en_ise_valor_estimado, ise_tipo = en_ise_tipo, ise_sub_tipo = en_ise_sub_tipo, ise_version_registro = ise_version_registro + 1
    WHERE ise_id = en_id AND (en_version_registro IS NULL OR ise_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un ítem.
CREATE FUNCTION pkg_sga_inf_socio_economica.prc_eli_inf_socio_economica(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_inf_socio_economica
    WHERE ise_id = en_id AND (en_version_registro IS NULL OR ise_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los ítems de la información del ente en_padre_id, o el ítem en_id.
CREATE FUNCTION pkg_sga_inf_socio_economica.prc_list_inf_socio_economica(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ise_id, coalesce(ise_valor_estimado, 0) AS ise_valor_estimado, coalesce(ise_tipo, 0) AS ise_tipo,
               coalesce(ise_sub_tipo, 0) AS ise_sub_tipo, ise_version_registro
        FROM tsga_inf_socio_economica
        WHERE (en_id IS NULL OR ise_id = en_id) AND (en_padre_id IS NULL OR ise_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY ise_id;
END
$$;
