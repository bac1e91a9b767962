-- PKG_SGA_TRAMITE_ACADEMICO: trámites académicos (TramiteAcademicoDao).
CREATE SCHEMA pkg_sga_tramite_academico;

-- Todos los trámites académicos con su tipo y los límites de sus adjuntos.
CREATE FUNCTION pkg_sga_tramite_academico.prc_list_tramite_academico(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tac.tac_id, tac.tac_codigo, tac.tac_nombre, tac.tac_descripcion, tip.itc_nombre, tip.itc_codigo,
               tac.tac_guid AS guid, tac.tac_tipo_tramite, tac.tac_tiempo_gestion, tac.tac_mensaje,
               tac.tac_num_archivos, tac.tac_tam_archivos
        FROM tsga_tramite_academico tac
        JOIN tadm_item_catalogo tip ON tip.itc_id = tac.tac_tipo_tramite
        ORDER BY tac.tac_nombre;
END
$$;
