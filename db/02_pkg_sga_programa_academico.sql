-- PKG_SGA_PROGRAMA_ACADEMICO: programas académicos (ProgramaAcademicoDao y las consultas de
-- programas de 035; 026 lee pra_id y pra_nombre de PRC_OBT_TODOS_PROG_ACAD).
CREATE SCHEMA pkg_sga_programa_academico;

-- Todos los programas académicos (convertidores de reglas).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_todos_prog_acad(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pra_id, pra_nombre, pra_codigo, pra_guid
        FROM tsga_programa_academico
        ORDER BY pra_nombre;
END
$$;
