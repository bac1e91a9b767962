-- PKG_SGA_UNIDAD_OPERATIVA: unidades operativas o académicas (UnidadAcademicaDao; Infrastructure.RuleConverters lee uop_id
-- y uop_nombre).
CREATE SCHEMA pkg_sga_unidad_operativa;

-- Unidades con su área de formación; en_id o en_tipo_id nulos no filtran.
CREATE FUNCTION pkg_sga_unidad_operativa.prc_obt_unidades_operativas(
    en_id integer DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT uop.uop_id, uop.uop_nombre, coalesce(uop.uop_area_formacion, 0) AS uop_area_formacion,
               uop.uop_guid, uop.uop_descr, are.itc_guid AS uop_area_formacion_guid,
               are.itc_nombre AS uop_area_formacion_nombre
        FROM tsga_unidad_operativa uop
        LEFT JOIN tadm_item_catalogo are ON are.itc_id = uop.uop_area_formacion
        WHERE (en_id IS NULL OR uop.uop_id = en_id)
          AND (en_tipo_id IS NULL OR uop.uop_tipo = en_tipo_id)
        ORDER BY uop.uop_nombre;
END
$$;

-- Las unidades de un tipo (UnidadAcademicaList).
CREATE FUNCTION pkg_sga_unidad_operativa.prc_obt_unid_operativas_tipo(
    en_tipo_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT pkg_sga_unidad_operativa.prc_obt_unidades_operativas(en_tipo_id => en_tipo_id);
$$;

-- Una unidad por id (UnidadAcademicaInfo).
CREATE FUNCTION pkg_sga_unidad_operativa.prc_obt_unidad_operativa(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT pkg_sga_unidad_operativa.prc_obt_unidades_operativas(en_id => en_id);
$$;
