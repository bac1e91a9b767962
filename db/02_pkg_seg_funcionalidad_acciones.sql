-- PKG_SEG_FUNCIONALIDAD_ACCIONES: acciones de una funcionalidad (FuncionalidadAccionDao).
CREATE SCHEMA pkg_seg_funcionalidad_acciones;

CREATE FUNCTION pkg_seg_funcionalidad_acciones.prc_obt_list_acciones(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tra.tra_id, acc.acc_nombre, acc.acc_codigo, acc.acc_id, acc.acc_guid
        FROM tseg_funcionalidad_accion tra
        JOIN tseg_accion acc ON acc.acc_id = tra.acc_id
        WHERE tra.trx_id = en_id
        ORDER BY acc.acc_nombre;
END
$$;
