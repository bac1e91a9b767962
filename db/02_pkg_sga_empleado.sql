-- PKG_SGA_EMPLEADO: empleados, personas con el rol EMPLEADO (EmpleadoLookup,
-- EmpleadoInformacionLaboralDao).
CREATE SCHEMA pkg_sga_empleado;

-- Los empleados, por apellidos y nombres.
CREATE FUNCTION pkg_sga_empleado.prc_obt_empleados_lookup(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT per.ent_id, per.per_primer_apellido, per.per_segundo_apellido, per.per_primer_nombre, per.per_segundo_nombre
        FROM tsga_persona per
        WHERE pkg_sga_persona.fn_tiene_rol(per.ent_id, 'EMPLEADO')
        ORDER BY per.per_primer_apellido, per.per_segundo_apellido, per.per_primer_nombre;
END
$$;

-- Los empleos del empleado en_padre_id.
CREATE FUNCTION pkg_sga_empleado.prc_obt_empl_inf_laboral(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT inl_id, inl_nombre_empresa, inl_cargo, inl_fecha_fin, inl_fecha_inicio, inl_jornada_laboral
        FROM tsga_informacion_laboral
        WHERE inl_ent_id = en_padre_id
        ORDER BY inl_fecha_inicio DESC;
END
$$;
