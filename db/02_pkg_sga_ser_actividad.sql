-- PKG_SGA_SER_ACTIVIDAD: actividades de los servicios (ServicioActividadDao).
CREATE SCHEMA pkg_sga_ser_actividad;

-- Actividades del servicio en_servicio_id (0 o nulo = todos) que aplican en ec_aplica (vacío = todas).
CREATE FUNCTION pkg_sga_ser_actividad.prc_obt_ser_actividades(
    en_servicio_id integer DEFAULT NULL,
    ec_aplica text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ase.ase_id, ase.ase_codigo, ase.ase_nombre
        FROM tsga_ser_actividad ase
        WHERE (coalesce(en_servicio_id, 0) = 0 OR ase.ase_ser_id = en_servicio_id)
          AND (coalesce(ec_aplica, '') = '' OR ase.ase_aplica = ec_aplica)
        ORDER BY ase.ase_nombre;
END
$$;

-- La actividad de código ec_codigo.
CREATE FUNCTION pkg_sga_ser_actividad.prc_obt_ser_actividad(
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ase.ase_id, ase.ase_codigo, ase.ase_nombre
        FROM tsga_ser_actividad ase
        WHERE ase.ase_codigo = ec_codigo;
END
$$;
