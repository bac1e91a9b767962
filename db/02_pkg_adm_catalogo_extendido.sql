-- PKG_ADM_CATALOGO_EXTENDIDO: búsqueda paginada de catálogos por nombre (CatalogoList).
CREATE SCHEMA pkg_adm_catalogo_extendido;

-- Catálogos cuyo nombre contiene ec_nombre, filas en_desde..en_hasta (todas si en_hasta es 0), y su total.
CREATE FUNCTION pkg_adm_catalogo_extendido.prc_obt_catalogo_extendido(
    ec_nombre text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultado refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT r.sn_total_registros, r.sq_resultado INTO sn_total_registros, sq_resultado
    FROM pkg_adm_catalogo.prc_obt_catalogos_criteria(ec_cat_nombre => ec_nombre, en_desde => en_desde,
                                                     en_hasta => en_hasta) r;
END
$$;
