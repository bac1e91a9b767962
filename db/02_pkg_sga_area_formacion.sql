-- PKG_SGA_AREA_FORMACION: áreas de formación (vocabulario de las reglas de Infrastructure.RuleConverters).
CREATE SCHEMA pkg_sga_area_formacion;

-- Todas las áreas de formación.
CREATE FUNCTION pkg_sga_area_formacion.prc_obt_areas_formacion(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT afo_id, afo_nombre, afo_codigo
        FROM tsga_area_formacion
        ORDER BY afo_nombre;
END
$$;
