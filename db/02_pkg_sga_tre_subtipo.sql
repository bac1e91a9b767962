-- PKG_SGA_TRE_SUBTIPO: subtipos de reconocimiento de estudios (SubtipoReconocimientoConverter de
-- Infrastructure.RuleConverters lee str_id y str_nombre).
CREATE SCHEMA pkg_sga_tre_subtipo;

-- Todos los subtipos, con su tipo.
CREATE FUNCTION pkg_sga_tre_subtipo.prc_obt_tre_subtipos(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT str.str_id, str.str_nombre, str.str_codigo, str.str_tre_id, tre.tre_nombre
        FROM tsga_tre_subtipo str
        JOIN tsga_tipo_rec_estudio tre ON tre.tre_id = str.str_tre_id
        ORDER BY str.str_nombre;
END
$$;
