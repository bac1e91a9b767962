-- PKG_SEG_CANAL: canales por los que se ingresa (CanalDao).
CREATE SCHEMA pkg_seg_canal;

CREATE FUNCTION pkg_seg_canal.prc_obt_list_seg_canal(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT can_id, can_codigo, can_nombre, can_descripcion, can_guid AS guid FROM tseg_canal ORDER BY can_nombre;
END
$$;
