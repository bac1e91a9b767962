-- PKG_SGA_SISTEMA_ESTUDIO: sistemas de estudio (SistemaEstudioDao, SistemaEstudioSimpleDao).
CREATE SCHEMA pkg_sga_sistema_estudio;

-- Todos los sistemas de estudio con su forma de aprobación (SistemaEstudioList).
CREATE FUNCTION pkg_sga_sistema_estudio.prc_obt_sistemas_estudios(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sie.sie_id, sie.sie_codigo, sie.sie_nombre, fap.fap_nombre, sie.sie_fecha_creacion,
               sie.sie_fecha_caducidad, sie.sie_fap_id AS fap_id
        FROM tsga_sistema_estudio sie
        JOIN tsga_forma_aprobacion fap ON fap.fap_id = sie.sie_fap_id
        ORDER BY sie.sie_nombre;
END
$$;

-- Un sistema de estudio por id (SistemaEstudioInfo, SistemaEstudioSimpleInfo, SistemaEstudio).
CREATE FUNCTION pkg_sga_sistema_estudio.prc_obt_sistema_estudio(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sie.sie_id, sie.sie_codigo, sie.sie_nombre, sie.sie_fecha_creacion, sie.sie_fecha_caducidad,
               coalesce(sie.sie_mod_id, 0) AS mod_id, sie.sie_fap_id AS fap_id, fap.fap_nombre, fap.fap_codigo,
               coalesce(sie.sie_tipo_grupo, 0) AS sie_tipo_grupo, sie.sie_guid
        FROM tsga_sistema_estudio sie
        JOIN tsga_forma_aprobacion fap ON fap.fap_id = sie.sie_fap_id
        WHERE sie.sie_id = en_id;
END
$$;
