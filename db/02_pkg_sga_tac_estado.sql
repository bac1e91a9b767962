-- PKG_SGA_TAC_ESTADO: estados de las solicitudes de trámites académicos
-- (EstadosSolicitudTramitesAcademicosDao).
CREATE SCHEMA pkg_sga_tac_estado;

-- Todos los estados.
CREATE FUNCTION pkg_sga_tac_estado.prc_list_tac_estado(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tae.tae_id, tae.tae_codigo, tae.tae_nombre, tae.tae_descripcion
        FROM tsga_tac_estado tae
        ORDER BY tae.tae_nombre;
END
$$;
