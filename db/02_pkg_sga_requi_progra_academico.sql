-- PKG_SGA_REQUI_PROGRA_ACADEMICO: requisitos (de servicio) de un programa (ProgramaAcademicoRequisitoDao).
CREATE SCHEMA pkg_sga_requi_progra_academico;

-- Agrega el requisito de servicio en_req_id al programa en_padre_id; ec_par_obligatorio 'S'/'N'.
CREATE FUNCTION pkg_sga_requi_progra_academico.prc_ins_programa_aca_req(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_req_id integer DEFAULT NULL,
    ec_par_obligatorio text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_requi_progra_academico (par_id, par_pra_id, par_srq_id, par_obligatorio)
    VALUES (coalesce(en_id, nextval('ssga_requi_progra_academico')), en_padre_id, en_req_id, ec_par_obligatorio)
    RETURNING par_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_sga_requi_progra_academico.prc_act_programa_aca_req(
    en_id integer DEFAULT NULL,
    en_req_id integer DEFAULT NULL,
    ec_par_obligatorio text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_requi_progra_academico
    SET par_srq_id = en_req_id, par_obligatorio = ec_par_obligatorio, par_version_registro = par_version_registro + 1
    WHERE par_id = en_id AND (en_version_registro IS NULL OR par_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

CREATE FUNCTION pkg_sga_requi_progra_academico.prc_eli_programa_aca_req(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_requi_progra_academico
    WHERE par_id = en_id AND (en_version_registro IS NULL OR par_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los requisitos de un programa (en_padre_id) o uno por id.
CREATE FUNCTION pkg_sga_requi_progra_academico.prc_obt_programa_aca_req(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT par.par_id, par.par_pra_id AS pra_id, par.par_srq_id AS srq_id, par.par_obligatorio, req.req_nombre,
               par.par_version_registro, req.req_guid
        FROM tsga_requi_progra_academico par
        JOIN tsga_ser_requisito srq ON srq.srq_id = par.par_srq_id
        JOIN tsga_requisito req ON req.req_id = srq.srq_req_id
        WHERE (en_padre_id IS NULL OR par.par_pra_id = en_padre_id) AND (en_id IS NULL OR par.par_id = en_id)
        ORDER BY req.req_nombre;
END
$$;
