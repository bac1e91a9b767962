-- PKG_SGA_ESTUDIO_REQUISITO: documentos que pide un programa (ProgramaAcademicoDocumentoRequisitoDao).
CREATE SCHEMA pkg_sga_estudio_requisito;

-- Los requisitos del programa en_pra_id para el servicio de código ec_servicio (vacío o nulo: todos).
-- en_ent_id (el estudiante) no filtra aquí: los requisitos de un programa valen para todos sus estudiantes.
CREATE FUNCTION pkg_sga_estudio_requisito.prc_obt_estudio_req_documentos(
    en_pra_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    ec_servicio text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT req.req_id, par.par_srq_id AS srq_id, req.req_codigo, req.req_nombre, par.par_pra_id AS pra_id,
               par.par_obligatorio, coalesce(req.req_tipo_entrega, 0) AS req_tipo_entrega
        FROM tsga_requi_progra_academico par
        JOIN tsga_ser_requisito srq ON srq.srq_id = par.par_srq_id
        JOIN tsga_requisito req ON req.req_id = srq.srq_req_id
        WHERE par.par_pra_id = en_pra_id
          AND (coalesce(ec_servicio, '') = '' OR srq.srq_ser_id IN (SELECT ser_id FROM tsga_servicio WHERE ser_codigo = ec_servicio))
        ORDER BY req.req_nombre;
END
$$;
