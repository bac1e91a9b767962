-- PKG_SGA_INFORMACION_LABORAL: empleos de una persona (PersonaInformacionLaboralDao).
CREATE SCHEMA pkg_sga_informacion_laboral;

-- Inserta un empleo del ente en_padre_id.
CREATE FUNCTION pkg_sga_informacion_laboral.prc_ins_informacion_laboral(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_inl_tipo_empleo integer DEFAULT NULL,
    ec_inl_nombre_empresa text DEFAULT NULL,
    ec_inl_cargo text DEFAULT NULL,
    ec_inl_persona_referencia text DEFAULT NULL,
    en_inl_telefono text DEFAULT NULL,
    en_inl_extension integer DEFAULT NULL,
    ec_inl_trabajo_actual text DEFAULT NULL,
    ef_inl_fecha_inicio timestamp DEFAULT NULL,
    ef_inl_fecha_fin timestamp DEFAULT NULL,
    ec_inl_jornada_laboral text DEFAULT NULL,
    ec_inl_tipo_empleo_ingresado text DEFAULT NULL,
    en_inl_anios_labor integer DEFAULT NULL,
    en_inl_ingreso_mensual double precision DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_informacion_laboral (inl_id, inl_ent_id, inl_tipo_empleo, inl_nombre_empresa, inl_cargo, inl_persona_referencia, inl_telefono, inl_extension, inl_trabajo_actual, inl_fecha_inicio, inl_fecha_fin, inl_jornada_laboral, inl_tipo_empleo_ingresado, inl_anios_labor, inl_ingreso_mensual)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_informacion_laboral', 'inl_id'))), en_padre_id, nullif(en_inl_tipo_empleo, 0), ec_inl_nombre_empresa, ec_inl_cargo, ec_inl_persona_referencia, en_inl_telefono, en_inl_extension, ec_inl_trabajo_actual, ef_inl_fecha_inicio, ef_inl_fecha_fin, ec_inl_jornada_laboral, ec_inl_tipo_empleo_ingresado, en_inl_anios_labor, en_inl_ingreso_mensual)
    RETURNING inl_id INTO sn_id;
END
$$;

-- Actualiza un empleo si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_informacion_laboral.prc_act_informacion_laboral(
    en_id integer DEFAULT NULL,
    en_inl_tipo_empleo integer DEFAULT NULL,
    ec_inl_nombre_empresa text DEFAULT NULL,
    ec_inl_cargo text DEFAULT NULL,
    ec_inl_persona_referencia text DEFAULT NULL,
    en_inl_telefono text DEFAULT NULL,
    en_inl_extension integer DEFAULT NULL,
    ec_inl_trabajo_actual text DEFAULT NULL,
    ef_inl_fecha_inicio timestamp DEFAULT NULL,
    ef_inl_fecha_fin timestamp DEFAULT NULL,
    ec_inl_jornada_laboral text DEFAULT NULL,
    ec_inl_tipo_empleo_ingresado text DEFAULT NULL,
    en_inl_anios_labor integer DEFAULT NULL,
    en_inl_ingreso_mensual double precision DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_informacion_laboral
    SET inl_tipo_empleo = nullif(en_inl_tipo_empleo, 0), inl_nombre_empresa = ec_inl_nombre_empresa, inl_cargo = ec_inl_cargo, inl_persona_referencia = ec_inl_persona_referencia, inl_telefono = en_inl_telefono, inl_extension = en_inl_extension, inl_trabajo_actual = ec_inl_trabajo_actual, inl_fecha_inicio = ef_inl_fecha_inicio, inl_fecha_fin = ef_inl_fecha_fin, inl_jornada_laboral = ec_inl_jornada_laboral, inl_tipo_empleo_ingresado = ec_inl_tipo_empleo_ingresado, inl_anios_labor = en_inl_anios_labor, inl_ingreso_mensual = en_inl_ingreso_mensual,
        inl_version_registro = inl_version_registro + 1
    WHERE inl_id = en_id AND (en_version_registro IS NULL OR inl_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un empleo.
CREATE FUNCTION pkg_sga_informacion_laboral.prc_eli_informacion_laboral(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_informacion_laboral
    WHERE inl_id = en_id AND (en_version_registro IS NULL OR inl_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los empleos del ente en_padre_id, o el empleo en_id.
CREATE FUNCTION pkg_sga_informacion_laboral.prc_obt_informacion_laborals(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT inl_id, coalesce(inl_tipo_empleo, 0) AS inl_tipo_empleo, inl_nombre_empresa, inl_cargo, inl_persona_referencia,
               inl_telefono, coalesce(inl_extension, 0) AS inl_extension, inl_trabajo_actual, inl_fecha_inicio,
               coalesce(inl_fecha_fin, inl_fecha_inicio) AS inl_fecha_fin, inl_jornada_laboral, inl_tipo_empleo_ingresado,
               coalesce(inl_anios_labor, 0) AS inl_anios_labor, coalesce(inl_ingreso_mensual, 0) AS inl_ingreso_mensual,
               inl_version_registro
        FROM tsga_informacion_laboral
        WHERE (en_id IS NULL OR inl_id = en_id) AND (en_padre_id IS NULL OR inl_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY inl_id;
END
$$;
