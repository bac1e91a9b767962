-- PKG_SGA_ESCALA: escalas (EscalaDao).
CREATE SCHEMA pkg_sga_escala;

-- Todas las escalas.
CREATE FUNCTION pkg_sga_escala.prc_list_escalas(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT esc.esc_id, esc.esc_nombre FROM tsga_escala esc ORDER BY esc.esc_nombre;
END
$$;
