-- PKG_SGA_SOLICITUD_TRAMITE: solicitudes de trámite y sus archivos adjuntos (SolicitudTramiteDao,
-- SolicitudTramiteArchivoDao).
CREATE SCHEMA pkg_sga_solicitud_tramite;

-- Inserta una solicitud de trámite; con en_id usa ese id, si no toma uno nuevo.
CREATE FUNCTION pkg_sga_solicitud_tramite.prc_ins_solicitud_tramite(
    en_id integer DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_tac_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_solicitud_tramite (sot_id, sot_numero, sot_tac_id)
    VALUES (coalesce(en_id, nextval('ssga_solicitud_tramite')), en_numero, en_tac_id)
    RETURNING sot_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_sga_solicitud_tramite.prc_act_solicitud_tramite(
    en_id integer DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_tac_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_solicitud_tramite SET sot_numero = en_numero, sot_tac_id = en_tac_id WHERE sot_id = en_id;
END
$$;

-- Elimina una solicitud con sus archivos.
CREATE FUNCTION pkg_sga_solicitud_tramite.prc_eli_solicitud_tramite(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_sol_tramite_archivo WHERE sta_sot_id = en_id;
    DELETE FROM tsga_solicitud_tramite WHERE sot_id = en_id;
END
$$;

-- Una solicitud por id.
CREATE FUNCTION pkg_sga_solicitud_tramite.prc_obt_solicitud_tramite(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sot.sot_id, sot.sot_numero, sot.sot_tac_id AS tac_id
        FROM tsga_solicitud_tramite sot
        WHERE sot.sot_id = en_id;
END
$$;

-- Agrega un archivo a la solicitud en_padre_id.
CREATE FUNCTION pkg_sga_solicitud_tramite.prc_ins_sol_tramite_archivo(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_nombre_archivo text DEFAULT NULL,
    en_longitud bigint DEFAULT NULL,
    ec_url text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_sol_tramite_archivo (sta_sot_id, sta_nombre_archivo, sta_longitud, sta_url)
    VALUES (en_padre_id, ec_nombre_archivo, en_longitud, nullif(ec_url, ''))
    RETURNING sta_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_sga_solicitud_tramite.prc_act_sol_tramite_archivo(
    en_id integer DEFAULT NULL,
    ec_nombre_archivo text DEFAULT NULL,
    en_longitud bigint DEFAULT NULL,
    ec_url text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_sol_tramite_archivo
    SET sta_nombre_archivo = ec_nombre_archivo, sta_longitud = en_longitud, sta_url = nullif(ec_url, '')
    WHERE sta_id = en_id;
END
$$;

CREATE FUNCTION pkg_sga_solicitud_tramite.prc_eli_sol_tramite_archivo(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_sol_tramite_archivo WHERE sta_id = en_id;
END
$$;

-- Los archivos de la solicitud en_padre_id.
CREATE FUNCTION pkg_sga_solicitud_tramite.prc_obt_sol_tramite_archivos(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sta.sta_id, sta.sta_nombre_archivo, sta.sta_longitud, sta.sta_url
        FROM tsga_sol_tramite_archivo sta
        WHERE sta.sta_sot_id = en_padre_id
        ORDER BY sta.sta_id;
END
$$;
