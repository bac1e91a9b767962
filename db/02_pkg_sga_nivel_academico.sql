-- PKG_SGA_NIVEL_ACADEMICO: niveles académicos (NivelAcademicoDao).
CREATE SCHEMA pkg_sga_nivel_academico;

-- Todos los niveles académicos (NivelAcademicoLookup, ParametrizacionServicio).
CREATE FUNCTION pkg_sga_nivel_academico.prc_obt_niveles_academicos(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT nac_id, nac_nombre, nac_codigo, nac_descripcion, nac_nivel, nac_guid AS guid
        FROM tsga_nivel_academico
        ORDER BY nac_nombre;
END
$$;

-- Un nivel académico por guid.
CREATE FUNCTION pkg_sga_nivel_academico.prc_obt_niveles_academico(
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT nac_id, nac_codigo, nac_nombre, nac_descripcion, nac_nivel, nac_guid AS guid
        FROM tsga_nivel_academico
        WHERE nac_guid = upper(ec_guid);
END
$$;
