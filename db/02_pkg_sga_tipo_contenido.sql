-- PKG_SGA_TIPO_CONTENIDO: tipos de contenido que se pueden adjuntar (TipoContenidoDao).
CREATE SCHEMA pkg_sga_tipo_contenido;

-- Todos los tipos de contenido.
CREATE FUNCTION pkg_sga_tipo_contenido.prc_obt_tipo_contenido(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tca.tca_id, tca.tca_tipo
        FROM tsga_tipo_contenido tca
        ORDER BY tca.tca_tipo;
END
$$;
