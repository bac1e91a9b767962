-- PKG_SEG_FUNCIONALIDAD_RECURSOS: recursos de una funcionalidad (FuncionalidadDao, FuncionalidadRecursoDao).
CREATE SCHEMA pkg_seg_funcionalidad_recursos;

-- Los recursos de la funcionalidad en_id, con el nombre de su tipo.
CREATE FUNCTION pkg_seg_funcionalidad_recursos.prc_list_recursos(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT trf.trf_id, trf.rfu_nombre, tip.itc_nombre AS tipo, coalesce(trf.rfu_tipo, 0) AS rfu_tipo, trf.trf_guid
        FROM tseg_funcionalidad_recurso trf
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = trf.rfu_tipo
        WHERE trf.trx_id = en_id
        ORDER BY trf.rfu_nombre;
END
$$;
