-- PKG_SGA_RESOLUCION: resoluciones de aprobación de un programa (ProgramaAcademicoResolucionDao).
CREATE SCHEMA pkg_sga_resolucion;

-- Agrega la resolución ec_res_numero_resolucion de la organización en_ent_id al programa en_padre_id.
CREATE FUNCTION pkg_sga_resolucion.prc_ins_resolucion(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_res_numero_resolucion text DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_resolucion (res_id, res_pra_id, res_numero_resolucion, res_ent_id)
    VALUES (coalesce(en_id, nextval('ssga_resolucion')), en_padre_id, ec_res_numero_resolucion, en_ent_id)
    RETURNING res_id INTO sn_id;
END
$$;

-- Cambia el número de una resolución (la organización no cambia).
CREATE FUNCTION pkg_sga_resolucion.prc_act_resolucion(
    en_id integer DEFAULT NULL,
    ec_res_numero_resolucion text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_resolucion
    SET res_numero_resolucion = ec_res_numero_resolucion, res_version_registro = res_version_registro + 1
    WHERE res_id = en_id AND (en_version_registro IS NULL OR res_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

CREATE FUNCTION pkg_sga_resolucion.prc_eli_resolucion(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_resolucion
    WHERE res_id = en_id AND (en_version_registro IS NULL OR res_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Las resoluciones de un programa (en_padre_id) o una por id.
CREATE FUNCTION pkg_sga_resolucion.prc_obt_resoluciones(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT res.res_id, res.res_numero_resolucion, res.res_ent_id AS ent_id, org.org_nombre_comercial,
               org.org_guid, res.res_guid, res.res_version_registro
        FROM tsga_resolucion res
        LEFT JOIN tsga_organizacion org ON org.ent_id = res.res_ent_id
        WHERE (en_padre_id IS NULL OR res.res_pra_id = en_padre_id) AND (en_id IS NULL OR res.res_id = en_id)
        ORDER BY res.res_numero_resolucion;
END
$$;
