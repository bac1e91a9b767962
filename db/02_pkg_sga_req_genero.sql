-- PKG_SGA_REQ_GENERO: géneros de un requisito (RequisitoGeneroDao).
CREATE SCHEMA pkg_sga_req_genero;

-- Agrega a en_padre_id (el requisito) el ítem en_genero.
CREATE FUNCTION pkg_sga_req_genero.prc_ins_req_genero(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_genero integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_req_genero (rge_id, rge_req_id, rge_genero)
    VALUES (coalesce(en_id, nextval('ssga_req_genero')), en_padre_id, en_genero)
    RETURNING rge_id INTO sn_id;
END
$$;

-- Cambia el ítem si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_req_genero.prc_act_req_genero(
    en_id integer DEFAULT NULL,
    en_genero integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_req_genero
    SET rge_genero = en_genero, rge_version_registro = rge_version_registro + 1
    WHERE rge_id = en_id
      AND (en_version_registro IS NULL OR rge_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Quita el ítem de su requisito; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_req_genero.prc_eli_req_genero(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_req_genero
    WHERE rge_id = en_id
      AND (en_version_registro IS NULL OR rge_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Un ítem por id (en_id) o los de un requisito (en_padre_id).
CREATE FUNCTION pkg_sga_req_genero.prc_obt_req_generos(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT rge_id, rge_genero, rge_version_registro
        FROM tsga_req_genero
        WHERE (en_id IS NULL OR rge_id = en_id) AND (en_padre_id IS NULL OR rge_req_id = en_padre_id)
        ORDER BY rge_id;
END
$$;
