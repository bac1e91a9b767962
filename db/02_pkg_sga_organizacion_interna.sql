-- PKG_SGA_ORGANIZACION_INTERNA: organizaciones internas (OrganizacionInternaDao).
CREATE SCHEMA pkg_sga_organizacion_interna;

-- Todas las organizaciones internas, por nombre.
CREATE FUNCTION pkg_sga_organizacion_interna.prc_obt_organizacion_internas(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT ori_id, ori_nombre FROM tsga_organizacion_interna ORDER BY ori_nombre;
END
$$;
