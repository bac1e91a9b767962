-- PKG_SGA_SERVICIO: servicios (ServicioDao, ServiciosDao).
CREATE SCHEMA pkg_sga_servicio;

-- Todos los servicios, o el de guid en_guid_id.
CREATE FUNCTION pkg_sga_servicio.prc_obt_servicios(
    en_guid_id text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ser.ser_id, ser.ser_codigo, ser.ser_nombre, ser.ser_descripcion, ser.ser_guid
        FROM tsga_servicio ser
        WHERE en_guid_id IS NULL OR ser.ser_guid = upper(replace(en_guid_id, '-', ''))
        ORDER BY ser.ser_nombre;
END
$$;
