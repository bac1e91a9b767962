-- PKG_SGA_REQ_APLICA: tipos de estudiante de un requisito (RequisitoTipoEstudianteDao).
CREATE SCHEMA pkg_sga_req_aplica;

-- Agrega a en_padre_id (el requisito) el ítem en_rqa_tipo_estudiante.
CREATE FUNCTION pkg_sga_req_aplica.prc_ins_req_aplica(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_rqa_tipo_estudiante integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_req_aplica (rqa_id, rqa_req_id, rqa_tipo_estudiante)
    VALUES (coalesce(en_id, nextval('ssga_req_aplica')), en_padre_id, en_rqa_tipo_estudiante)
    RETURNING rqa_id INTO sn_id;
END
$$;

-- Cambia el ítem si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_req_aplica.prc_act_req_aplica(
    en_id integer DEFAULT NULL,
    en_rqa_tipo_estudiante integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_req_aplica
    SET rqa_tipo_estudiante = en_rqa_tipo_estudiante, rqa_version_registro = rqa_version_registro + 1
    WHERE rqa_id = en_id
      AND (en_version_registro IS NULL OR rqa_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Quita el ítem de su requisito; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_req_aplica.prc_eli_req_aplica(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_req_aplica
    WHERE rqa_id = en_id
      AND (en_version_registro IS NULL OR rqa_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Un ítem por id (en_id) o los de un requisito (en_padre_id).
CREATE FUNCTION pkg_sga_req_aplica.prc_obt_req_aplicas(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT rqa_id, rqa_tipo_estudiante, rqa_version_registro
        FROM tsga_req_aplica
        WHERE (en_id IS NULL OR rqa_id = en_id) AND (en_padre_id IS NULL OR rqa_req_id = en_padre_id)
        ORDER BY rqa_id;
END
$$;
