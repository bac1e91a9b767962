-- PKG_SGA_INF_VIVIENDA: vivienda de una persona y sus servicios (InfSEViviendaDao, ViviendaServicioDao).
CREATE SCHEMA pkg_sga_inf_vivienda;

-- Inserta un servicio de la vivienda del ente en_padre_id.
CREATE FUNCTION pkg_sga_inf_vivienda.prc_ins_inf_vivienda(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_ivi_tipo integer DEFAULT NULL,
    en_ivi_servicio integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_inf_vivienda (ivi_id, ivi_ent_id, ivi_tipo, ivi_servicio)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_inf_vivienda', 'ivi_id'))), en_padre_id, en_ivi_tipo, en_ivi_servicio)
    RETURNING ivi_id INTO sn_id;
END
$$;

-- Actualiza un servicio de la vivienda si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_inf_vivienda.prc_act_inf_vivienda(
    en_id integer DEFAULT NULL,
    en_ivi_tipo integer DEFAULT NULL,
    en_ivi_servicio integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_inf_vivienda
    SET ivi_tipo = en_ivi_tipo, ivi_servicio = en_ivi_servicio, ivi_version_registro = ivi_version_registro + 1
    WHERE ivi_id = en_id AND (en_version_registro IS NULL OR ivi_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un servicio de la vivienda.
CREATE FUNCTION pkg_sga_inf_vivienda.prc_eli_inf_vivienda(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_inf_vivienda
    WHERE ivi_id = en_id AND (en_version_registro IS NULL OR ivi_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los servicios de la vivienda del ente en_padre_id, o el servicio en_id.
CREATE FUNCTION pkg_sga_inf_vivienda.prc_list_inf_vivienda(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ivi_id, coalesce(ivi_servicio, 0) AS ivi_servicio, ivi_version_registro
        FROM tsga_inf_vivienda
        WHERE (en_id IS NULL OR ivi_id = en_id) AND (en_padre_id IS NULL OR ivi_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY ivi_id;
END
$$;

-- El tipo de vivienda del ente en_id.
CREATE FUNCTION pkg_sga_inf_vivienda.prc_obt_inf_vivienda(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ent_id, coalesce(enp_ivi_tipo, 0) AS ivi_tipo FROM tsga_ent_no_pers WHERE ent_id = en_id;
END
$$;

-- Cambia el tipo de vivienda del ente en_id.
CREATE FUNCTION pkg_sga_inf_vivienda.prc_act_inf_vivienda2(
    en_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    en_ivi_tipo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    UPDATE tsga_ent_no_pers SET enp_ivi_tipo = nullif(en_ivi_tipo, 0), enp_version_registro = enp_version_registro + 1
    WHERE ent_id = coalesce(en_id, en_ent_id)
$$;
