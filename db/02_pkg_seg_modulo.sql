-- PKG_SEG_MODULO: módulos de los sistemas (ModuloDao).
CREATE SCHEMA pkg_seg_modulo;

CREATE FUNCTION pkg_seg_modulo.prc_list_modulos(
    en_sistema_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT mdl.mdl_id, mdl.mdl_nombre, mdl.mdl_descripcion, mdl.mdl_codigo, mdl.mdl_activo, mdl.sis_id,
               mdl.mdl_guid, sis.sis_guid
        FROM tseg_modulo mdl
        JOIN tsga_sistema sis ON sis.sis_id = mdl.sis_id
        WHERE coalesce(en_sistema_id, 0) = 0 OR mdl.sis_id = en_sistema_id
        ORDER BY mdl.mdl_nombre;
END
$$;

CREATE FUNCTION pkg_seg_modulo.prc_obt_modulo(
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT mdl.mdl_id, mdl.mdl_nombre, mdl.mdl_descripcion, mdl.mdl_codigo, mdl.mdl_activo, mdl.sis_id,
               mdl.mdl_guid, sis.sis_guid
        FROM tseg_modulo mdl
        JOIN tsga_sistema sis ON sis.sis_id = mdl.sis_id
        WHERE mdl.mdl_guid = upper(ec_guid);
END
$$;
