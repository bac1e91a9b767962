-- PKG_SGA_EST_CORREO_ELECTRONICO: correos de una persona (PersonaCorreoDao).
CREATE SCHEMA pkg_sga_est_correo_electronico;

-- Inserta un correo del ente en_padre_id.
CREATE FUNCTION pkg_sga_est_correo_electronico.prc_ins_est_correo_electronico(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_cel_mail text DEFAULT NULL,
    en_cel_tipo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_correo_electronico (cel_id, cel_ent_id, cel_mail, cel_tipo)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_correo_electronico', 'cel_id'))), en_padre_id, ec_cel_mail, nullif(en_cel_tipo, 0))
    RETURNING cel_id INTO sn_id;
END
$$;

-- Actualiza un correo si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_est_correo_electronico.prc_act_est_correo_electronico(
    en_id integer DEFAULT NULL,
    ec_cel_mail text DEFAULT NULL,
    en_cel_tipo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_correo_electronico
    SET cel_mail = ec_cel_mail, cel_tipo = nullif(en_cel_tipo, 0),
        cel_version_registro = cel_version_registro + 1
    WHERE cel_id = en_id AND (en_version_registro IS NULL OR cel_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un correo.
CREATE FUNCTION pkg_sga_est_correo_electronico.prc_eli_est_correo_electronico(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_correo_electronico
    WHERE cel_id = en_id AND (en_version_registro IS NULL OR cel_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los correos del ente en_padre_id, o el correo en_id.
CREATE FUNCTION pkg_sga_est_correo_electronico.prc_obt_est_correos(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cel_id, cel_mail, coalesce(cel_tipo, 0) AS cel_tipo, cel_version_registro
        FROM tsga_correo_electronico
        WHERE (en_id IS NULL OR cel_id = en_id) AND (en_padre_id IS NULL OR cel_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY cel_id;
END
$$;
