-- PKG_SGA_IDENTIFICACION: identificaciones de los entes (IdentificacionExisteDao, EnteIdentificacion).
CREATE SCHEMA pkg_sga_identificacion;

-- Cuántos entes tienen la identificación ec_identificador.
CREATE FUNCTION pkg_sga_identificacion.obt_cantidad_identificacion(
    ec_identificador text DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE sql AS $$
    SELECT count(*)::integer FROM tsga_ente WHERE ent_identificacion = ec_identificador
$$;
