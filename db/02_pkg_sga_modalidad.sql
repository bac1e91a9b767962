-- PKG_SGA_MODALIDAD: modalidades de estudio (ModalidadEstudioDao; Infrastructure.RuleConverters lee mod_id y mod_nombre).
CREATE SCHEMA pkg_sga_modalidad;

-- Todas las modalidades (ModalidadEstudioLookup, ModalidadEstudioList, ParametrizacionServicio).
CREATE FUNCTION pkg_sga_modalidad.prc_obt_modalidades(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT mod_id, mod_nombre, mod_codigo, mod_descripcion, mod_fecha_creacion, mod_guid AS guid
        FROM tsga_modalidad
        ORDER BY mod_nombre;
END
$$;

-- Una modalidad por id.
CREATE FUNCTION pkg_sga_modalidad.prc_obt_modalidades_estudio(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT mod_id, mod_nombre, mod_codigo, mod_descripcion, mod_fecha_creacion, mod_guid AS guid
        FROM tsga_modalidad
        WHERE mod_id = en_id;
END
$$;

-- Una modalidad por guid (texto de 32 caracteres).
CREATE FUNCTION pkg_sga_modalidad.prc_obt_mod_est_guid(
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT mod_id, mod_nombre, mod_codigo, mod_descripcion, mod_fecha_creacion, mod_guid AS guid
        FROM tsga_modalidad
        WHERE mod_guid = upper(ec_guid);
END
$$;
