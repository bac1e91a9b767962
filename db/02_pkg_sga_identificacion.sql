-- PKG_SGA_IDENTIFICACION: identificaciones de los entes (IdentificacionExisteDao, EnteIdentificacion).
CREATE SCHEMA pkg_sga_identificacion;

-- Cuántos entes (personas y organizaciones) tienen la identificación ec_identificador.
CREATE FUNCTION pkg_sga_identificacion.obt_cantidad_identificacion(
    ec_identificador text DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE sql AS $$
    SELECT (SELECT count(*)::integer FROM tsga_persona WHERE ent_identificacion = ec_identificador)
         + (SELECT count(*)::integer FROM tsga_organizacion WHERE ent_identificacion = ec_identificador)
$$;
