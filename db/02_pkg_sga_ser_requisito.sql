-- PKG_SGA_SER_REQUISITO: servicios de un requisito (RequisitoServicioDao).
CREATE SCHEMA pkg_sga_ser_requisito;

-- Agrega el servicio en_ser_id al requisito en_padre_id.
CREATE FUNCTION pkg_sga_ser_requisito.prc_ins_ser_requisito(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_ser_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_ser_requisito (srq_id, srq_req_id, srq_ser_id)
    VALUES (coalesce(en_id, nextval('ssga_ser_requisito')), en_padre_id, en_ser_id)
    RETURNING srq_id INTO sn_id;
END
$$;

-- Quita un servicio de su requisito; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_ser_requisito.prc_eli_ser_requisito(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_ser_requisito
    WHERE srq_id = en_id
      AND (en_version_registro IS NULL OR srq_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Uso interno: los vínculos requisito-servicio de em_ids en ese orden (RequisitoServicioInfo).
CREATE FUNCTION pkg_sga_ser_requisito.fn_ser_requisitos(em_ids integer[])
RETURNS TABLE (srq_id integer, srq_version_registro integer, ser_nombre text, ser_codigo text, ser_id integer,
               itc_nombre text, req_id integer, req_codigo text, req_nombre text, req_tipo_validacion integer,
               pva_id integer, pva_nombre text)
LANGUAGE sql AS $$
    SELECT srq.srq_id, srq.srq_version_registro, ser.ser_nombre, ser.ser_codigo, ser.ser_id, tva.itc_nombre,
           req.req_id, req.req_codigo, req.req_nombre, req.req_tipo_validacion, coalesce(pva.pva_id, 0),
           pva.pva_nombre
    FROM unnest(em_ids) WITH ORDINALITY AS pagina (id, fila)
    JOIN tsga_ser_requisito srq ON srq.srq_id = pagina.id
    JOIN tsga_servicio ser ON ser.ser_id = srq.srq_ser_id
    JOIN tsga_requisito req ON req.req_id = srq.srq_req_id
    JOIN tadm_item_catalogo tva ON tva.itc_id = req.req_tipo_validacion
    LEFT JOIN tsga_proceso_validacion pva ON pva.pva_id = req.req_pva_id
    ORDER BY pagina.fila;
$$;

-- Un vínculo por id (en_id) o los de un requisito (en_padre_id).
CREATE FUNCTION pkg_sga_ser_requisito.prc_obt_ser_requisitos(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_ser_requisito.fn_ser_requisitos(ARRAY(
            SELECT srq_id FROM tsga_ser_requisito
            WHERE (en_id IS NULL OR srq_id = en_id) AND (en_padre_id IS NULL OR srq_req_id = en_padre_id)
            ORDER BY srq_id));
END
$$;

-- Requisitos del servicio de código ec_ser_codigo (RequisitoServicioList); con en_desde y en_hasta,
-- solo esas filas y el total.
CREATE FUNCTION pkg_sga_ser_requisito.prc_list_ser_requisito(
    ec_ser_codigo text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(srq.srq_id ORDER BY req.req_nombre, srq.srq_id), '{}')
    INTO ids
    FROM tsga_ser_requisito srq
    JOIN tsga_servicio ser ON ser.ser_id = srq.srq_ser_id
    JOIN tsga_requisito req ON req.req_id = srq.srq_req_id
    WHERE ser.ser_codigo = ec_ser_codigo;
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_ser_requisito.fn_ser_requisitos(
            ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)]);
END
$$;
