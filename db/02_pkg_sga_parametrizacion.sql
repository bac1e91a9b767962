-- PKG_SGA_PARAMETRIZACION: parametrizaciones de las actividades de servicio con el valor de cada
-- ámbito (ParametrizacionDao).
CREATE SCHEMA pkg_sga_parametrizacion;

-- Uso interno: pone como detalles de en_pam_id los valores ec_valor_list[i] de los ámbitos
-- en_clave_list[i], en lugar de los que tenía.
CREATE FUNCTION pkg_sga_parametrizacion.fn_guardar_detalles(en_pam_id integer, en_clave_list integer[],
                                                            ec_valor_list text[])
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_pam_detalle WHERE prd_pam_id = en_pam_id;
    INSERT INTO tsga_pam_detalle (prd_pam_id, prd_asi_id, prd_valor)
    SELECT en_pam_id, detalle.clave, detalle.valor
    FROM unnest(coalesce(en_clave_list, '{}'), coalesce(ec_valor_list, '{}')) AS detalle (clave, valor);
END
$$;

-- Inserta una parametrización con sus detalles.
CREATE FUNCTION pkg_sga_parametrizacion.prc_ins_parametrizacion(
    en_id integer DEFAULT NULL,
    en_ase_id integer DEFAULT NULL,
    ef_pam_fecha_hasta timestamp DEFAULT NULL,
    ef_pam_fecha_desde timestamp DEFAULT NULL,
    en_clave_list integer[] DEFAULT NULL,
    ec_valor_list text[] DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_parametrizacion (pam_id, pam_ase_id, pam_fecha_desde, pam_fecha_hasta)
    VALUES (coalesce(en_id, nextval('ssga_parametrizacion')), en_ase_id, ef_pam_fecha_desde, ef_pam_fecha_hasta)
    RETURNING pam_id INTO sn_id;
    PERFORM pkg_sga_parametrizacion.fn_guardar_detalles(sn_id, en_clave_list, ec_valor_list);
END
$$;

-- Actualiza una parametrización y reemplaza sus detalles.
CREATE FUNCTION pkg_sga_parametrizacion.prc_act_parametrizacion(
    en_id integer DEFAULT NULL,
    en_ase_id integer DEFAULT NULL,
    ef_pam_fecha_hasta timestamp DEFAULT NULL,
    ef_pam_fecha_desde timestamp DEFAULT NULL,
    en_clave_list integer[] DEFAULT NULL,
    ec_valor_list text[] DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_parametrizacion
    SET pam_ase_id = en_ase_id, pam_fecha_desde = ef_pam_fecha_desde, pam_fecha_hasta = ef_pam_fecha_hasta,
        pam_version_registro = pam_version_registro + 1
    WHERE pam_id = en_id;
    PERFORM pkg_sga_parametrizacion.fn_guardar_detalles(en_id, en_clave_list, ec_valor_list);
END
$$;

-- Elimina una parametrización con sus detalles.
CREATE FUNCTION pkg_sga_parametrizacion.prc_eli_parametrizacion(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_pam_detalle WHERE prd_pam_id = en_id;
    DELETE FROM tsga_parametrizacion WHERE pam_id = en_id;
END
$$;

-- Una parametrización por id.
CREATE FUNCTION pkg_sga_parametrizacion.prc_obt_parametrizacion(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pam.pam_id, pam.pam_ase_id AS ase_id, pam.pam_fecha_desde, pam.pam_fecha_hasta
        FROM tsga_parametrizacion pam
        WHERE pam.pam_id = en_id;
END
$$;

-- Parametrizaciones de la actividad en_actividad_id; con fechas, solo las que se cruzan con
-- ef_fecha_desde..ef_fecha_hasta.
CREATE FUNCTION pkg_sga_parametrizacion.prc_obt_parametrizacions(
    en_actividad_id integer DEFAULT NULL,
    ef_fecha_desde timestamp DEFAULT NULL,
    ef_fecha_hasta timestamp DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pam.pam_id, pam.pam_fecha_hasta, pam.pam_fecha_desde, pam.pam_ase_id AS ase_id
        FROM tsga_parametrizacion pam
        WHERE pam.pam_ase_id = en_actividad_id
          AND (ef_fecha_hasta IS NULL OR ef_fecha_hasta < '1900-01-01' OR pam.pam_fecha_desde <= ef_fecha_hasta::date)
          AND (ef_fecha_desde IS NULL OR pam.pam_fecha_hasta >= ef_fecha_desde::date)
        ORDER BY pam.pam_fecha_desde, pam.pam_id;
END
$$;
