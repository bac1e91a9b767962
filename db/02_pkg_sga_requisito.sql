-- PKG_SGA_REQUISITO: requisitos (RequisitoDao, RequisitoIsUtilizadoDao,
-- RequisitoServicioIsUtilizadoDao).
CREATE SCHEMA pkg_sga_requisito;

-- Inserta un requisito; con en_id usa ese id, si no toma uno nuevo.
CREATE FUNCTION pkg_sga_requisito.prc_ins_requisito(
    en_id integer DEFAULT NULL,
    ec_req_codigo text DEFAULT NULL,
    ec_req_nombre text DEFAULT NULL,
    en_req_tipo_validacion integer DEFAULT NULL,
    en_req_tipo_entrega integer DEFAULT NULL,
    en_pva_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_requisito (req_id, req_codigo, req_nombre, req_tipo_validacion, req_tipo_entrega, req_pva_id)
    VALUES (coalesce(en_id, nextval('ssga_requisito')), ec_req_codigo, ec_req_nombre, en_req_tipo_validacion,
            en_req_tipo_entrega, en_pva_id)
    RETURNING req_id INTO sn_id;
END
$$;

-- Actualiza un requisito si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_requisito.prc_act_requisito(
    en_id integer DEFAULT NULL,
    ec_req_codigo text DEFAULT NULL,
    ec_req_nombre text DEFAULT NULL,
    en_req_tipo_validacion integer DEFAULT NULL,
    en_req_tipo_entrega integer DEFAULT NULL,
    en_pva_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_requisito
    SET req_codigo = ec_req_codigo, req_nombre = ec_req_nombre, req_tipo_validacion = en_req_tipo_validacion,
        req_tipo_entrega = en_req_tipo_entrega, req_pva_id = en_pva_id,
        req_version_registro = req_version_registro + 1
    WHERE req_id = en_id
      AND (en_version_registro IS NULL OR req_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un requisito con sus servicios, géneros y tipos de estudiante; 0 = concurrencia.
CREATE FUNCTION pkg_sga_requisito.prc_eli_requisito(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tsga_requisito
                   WHERE req_id = en_id
                     AND (en_version_registro IS NULL OR req_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    DELETE FROM tsga_ser_requisito WHERE srq_req_id = en_id;
    DELETE FROM tsga_req_genero WHERE rge_req_id = en_id;
    DELETE FROM tsga_req_aplica WHERE rqa_req_id = en_id;
    DELETE FROM tsga_requisito WHERE req_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Un requisito por id.
CREATE FUNCTION pkg_sga_requisito.prc_obt_requisito(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT req.req_id, req.req_codigo, req.req_nombre, req.req_tipo_validacion,
               coalesce(req.req_pva_id, 0) AS pva_id, req.req_version_registro, req.req_tipo_entrega
        FROM tsga_requisito req
        WHERE req.req_id = en_id;
END
$$;

-- Uso interno: los requisitos de em_ids en ese orden, con los nombres de sus tipos de estudiante,
-- de sus servicios y de su tipo de validación (RequisitoInfo).
CREATE FUNCTION pkg_sga_requisito.fn_requisitos(em_ids integer[])
RETURNS TABLE (req_id integer, req_codigo text, req_nombre text, req_tipo_validacion integer,
               tipo_estudiante text, servicio text, tipovalidacion_nombre text)
LANGUAGE sql AS $$
    SELECT req.req_id, req.req_codigo, req.req_nombre, req.req_tipo_validacion,
           (SELECT string_agg(tes.itc_nombre, ', ' ORDER BY tes.itc_nombre)
            FROM tsga_req_aplica rqa JOIN tadm_item_catalogo tes ON tes.itc_id = rqa.rqa_tipo_estudiante
            WHERE rqa.rqa_req_id = req.req_id),
           (SELECT string_agg(ser.ser_nombre, ', ' ORDER BY ser.ser_nombre)
            FROM tsga_ser_requisito srq JOIN tsga_servicio ser ON ser.ser_id = srq.srq_ser_id
            WHERE srq.srq_req_id = req.req_id),
           tva.itc_nombre
    FROM unnest(em_ids) WITH ORDINALITY AS pagina (id, fila)
    JOIN tsga_requisito req ON req.req_id = pagina.id
    JOIN tadm_item_catalogo tva ON tva.itc_id = req.req_tipo_validacion
    ORDER BY pagina.fila;
$$;

-- Búsqueda de requisitos (RequisitoList): código y nombre por contenido; servicio, tipo de
-- validación y tipo de estudiante en 0 o nulos no filtran. Filas en_desde..en_hasta y el total.
CREATE FUNCTION pkg_sga_requisito.prc_obt_requisitos(
    ec_req_codigo text DEFAULT NULL,
    ec_req_nombre text DEFAULT NULL,
    en_ser_id integer DEFAULT NULL,
    en_tipo_validacion integer DEFAULT NULL,
    en_rqa_tipo_estudiante integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(req.req_id ORDER BY req.req_codigo, req.req_id), '{}')
    INTO ids
    FROM tsga_requisito req
    WHERE (coalesce(ec_req_codigo, '') = '' OR req.req_codigo ILIKE '%' || ec_req_codigo || '%')
      AND (coalesce(ec_req_nombre, '') = '' OR req.req_nombre ILIKE '%' || ec_req_nombre || '%')
      AND (coalesce(en_tipo_validacion, 0) = 0 OR req.req_tipo_validacion = en_tipo_validacion)
      AND (coalesce(en_ser_id, 0) = 0
           OR EXISTS (SELECT 1 FROM tsga_ser_requisito WHERE srq_req_id = req.req_id AND srq_ser_id = en_ser_id))
      AND (coalesce(en_rqa_tipo_estudiante, 0) = 0
           OR EXISTS (SELECT 1 FROM tsga_req_aplica
                      WHERE rqa_req_id = req.req_id AND rqa_tipo_estudiante = en_rqa_tipo_estudiante));
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_requisito.fn_requisitos(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)]);
END
$$;

-- Requisitos del servicio de código ec_ser_codigo (RequisitoList por código y del gestor);
-- con en_desde y en_hasta, solo esas filas.
CREATE FUNCTION pkg_sga_requisito.prc_list_requisitos(
    ec_ser_codigo text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(DISTINCT srq.srq_req_id), '{}')
    INTO ids
    FROM tsga_ser_requisito srq
    JOIN tsga_servicio ser ON ser.ser_id = srq.srq_ser_id
    WHERE ser.ser_codigo = ec_ser_codigo;
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_requisito.fn_requisitos(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)]);
END
$$;

-- Cuántas filas de otras tablas (fuera de sus servicios, géneros y tipos de estudiante) usan el
-- requisito en_id.
CREATE FUNCTION pkg_sga_requisito.prc_obt_cantidad_uso_requisito(
    en_id integer DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE plpgsql AS $$
BEGIN
    sn_cantidad := pkg_sga_util.fn_contar_referencias('tsga_requisito', en_id,
        ARRAY['tsga_ser_requisito', 'tsga_req_genero', 'tsga_req_aplica']);
END
$$;

-- Los servicios a los que aplica el requisito en_id (RequisitoServicioIsUtilizadoList).
CREATE FUNCTION pkg_sga_requisito.prc_obt_ser_requisito(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT srq.srq_id, srq.srq_req_id AS req_id, srq.srq_ser_id AS ser_id
        FROM tsga_ser_requisito srq
        WHERE srq.srq_req_id = en_id
        ORDER BY srq.srq_id;
END
$$;
