-- PKG_SGA_TIPO_ESTUDIO: tipos de estudio (NivelAcademicoConverter de Infrastructure.RuleConverters lee nac_id y nac_nombre).
CREATE SCHEMA pkg_sga_tipo_estudio;

-- Todos los tipos de estudio.
CREATE FUNCTION pkg_sga_tipo_estudio.prc_obt_tipos_estudio(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tes_id AS nac_id, tes_nombre AS nac_nombre, tes_codigo AS nac_codigo
        FROM tsga_tipo_estudio
        ORDER BY tes_nombre;
END
$$;
