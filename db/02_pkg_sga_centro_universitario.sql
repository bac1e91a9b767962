-- PKG_SGA_CENTRO_UNIVERSITARIO: centros universitarios (sedes) (CentroUniversitarioDao, los
-- convertidores de Infrastructure.RuleConverters).
CREATE SCHEMA pkg_sga_centro_universitario;

-- Uso interno: el centro con los nombres y guid de su tipo de centro y de sede.
CREATE VIEW pkg_sga_centro_universitario.vw_centro AS
    SELECT cen.cen_id, cen.cen_nombre, cen.cen_codigo, cen.cen_descripcion, cen.cen_direccion, cen.cen_guid AS guid,
           coalesce(cen.cen_tipo_centro, 0) AS cen_tipo_centro, tce.itc_nombre AS tipo_centro_nombre,
           tce.itc_guid AS tipo_centro_guid, cen.cen_tipo_sede, tse.itc_nombre AS tipo_sede_nombre,
           tse.itc_guid AS tipo_sede_guid, CASE WHEN cen.cen_estado = 'ACTIVO' THEN 'A' ELSE 'I' END AS cen_estado
    FROM tsga_centro_universitario cen
    LEFT JOIN tadm_item_catalogo tce ON tce.itc_id = cen.cen_tipo_centro
    JOIN tadm_item_catalogo tse ON tse.itc_id = cen.cen_tipo_sede;

-- Todos los centros, o uno por id (en_id o en_padre_id).
CREATE FUNCTION pkg_sga_centro_universitario.prc_obt_centro_universitario(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_centro_universitario.vw_centro
        WHERE coalesce(en_id, en_padre_id) IS NULL OR cen_id = coalesce(en_id, en_padre_id)
        ORDER BY cen_nombre;
END
$$;

-- Los centros de un tipo de centro y de un tipo de sede (0 o nulos no filtran).
CREATE FUNCTION pkg_sga_centro_universitario.prc_obt_cen_uni_criteria(
    en_tipo_centro_id integer DEFAULT NULL,
    en_tipo_sede_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_centro_universitario.vw_centro
        WHERE (coalesce(en_tipo_centro_id, 0) = 0 OR cen_tipo_centro = en_tipo_centro_id)
          AND (coalesce(en_tipo_sede_id, 0) = 0 OR cen_tipo_sede = en_tipo_sede_id)
        ORDER BY cen_nombre;
END
$$;

CREATE FUNCTION pkg_sga_centro_universitario.prc_obt_cen_uni_guid(
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_centro_universitario.vw_centro WHERE guid = upper(ec_guid);
END
$$;
