-- PKG_SGA_TUTORIA: tutorías (TutoriaDao).
CREATE SCHEMA pkg_sga_tutoria;

-- Todas las tutorías.
CREATE FUNCTION pkg_sga_tutoria.prc_obt_tutorias(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tut.tut_id, tut.tut_nombre FROM tsga_tutoria tut ORDER BY tut.tut_nombre;
END
$$;
