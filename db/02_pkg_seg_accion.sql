-- PKG_SEG_ACCION: acciones que se permiten sobre las funcionalidades (AccionDao).
CREATE SCHEMA pkg_seg_accion;

CREATE FUNCTION pkg_seg_accion.prc_list_accion(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT acc_id, acc_nombre, acc_codigo, acc_guid FROM tseg_accion ORDER BY acc_nombre;
END
$$;

-- Una acción por id (en_id o en_padre_id) o por guid (ec_guid).
CREATE FUNCTION pkg_seg_accion.prc_obt_accion(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT acc_id, acc_nombre, acc_codigo, acc_guid
        FROM tseg_accion
        WHERE acc_id = coalesce(en_id, en_padre_id) OR acc_guid = upper(ec_guid);
END
$$;
