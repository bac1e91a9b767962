-- PKG_SGA_CENTRO_STU_EJECUCION: centros donde se ejecuta un programa (ProgramaAcademicoCentroDao).
CREATE SCHEMA pkg_sga_centro_stu_ejecucion;

-- Agrega el centro en_cen_id al programa en_padre_id.
CREATE FUNCTION pkg_sga_centro_stu_ejecucion.prc_ins_centro_stu_ejecucion(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_centro_stu_ejecucion (cee_id, cee_pra_id, cee_cen_id)
    VALUES (coalesce(en_id, nextval('ssga_centro_stu_ejecucion')), en_padre_id, en_cen_id)
    RETURNING cee_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_sga_centro_stu_ejecucion.prc_act_centro_stu_ejecucion(
    en_id integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_centro_stu_ejecucion
    SET cee_cen_id = en_cen_id, cee_version_registro = cee_version_registro + 1
    WHERE cee_id = en_id AND (en_version_registro IS NULL OR cee_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Quita un centro del programa; -1 si el programa ya se oferta en él.
CREATE FUNCTION pkg_sga_centro_stu_ejecucion.prc_eli_centro_stu_ejecucion(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM tsga_oferta_variacion WHERE ofv_cee_id = en_id) THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tsga_centro_stu_ejecucion
    WHERE cee_id = en_id AND (en_version_registro IS NULL OR cee_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los centros de un programa (en_padre_id) o uno por id.
CREATE FUNCTION pkg_sga_centro_stu_ejecucion.prc_obt_estudio_centros(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cee.cee_id, cee.cee_pra_id AS pra_id, cen.cen_id, cen.cen_nombre, cen.cen_guid AS centro_guid,
               cee.cee_guid, cee.cee_version_registro
        FROM tsga_centro_stu_ejecucion cee
        JOIN tsga_centro_universitario cen ON cen.cen_id = cee.cee_cen_id
        WHERE (en_padre_id IS NULL OR cee.cee_pra_id = en_padre_id) AND (en_id IS NULL OR cee.cee_id = en_id)
        ORDER BY cen.cen_nombre;
END
$$;
