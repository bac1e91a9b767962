-- PKG_SGA_TIPO_REC_ESTUDIO: tipos de reconocimiento de estudios (TipoReconocimientoConverter de
-- Infrastructure.RuleConverters lee tre_id y tre_nombre).
CREATE SCHEMA pkg_sga_tipo_rec_estudio;

-- Todos los tipos de reconocimiento.
CREATE FUNCTION pkg_sga_tipo_rec_estudio.prc_obt_reconocimientos2(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tre_id, tre_nombre, tre_codigo
        FROM tsga_tipo_rec_estudio
        ORDER BY tre_nombre;
END
$$;
