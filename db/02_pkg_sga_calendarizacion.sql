-- PKG_SGA_CALENDARIZACION: calendarios de los servicios (CalendarioDao, CalendarioEsUtilizadoDao,
-- GetCalendarioFechaActualizacionDao).
CREATE SCHEMA pkg_sga_calendarizacion;

-- Inserta un calendario; con en_id usa ese id, si no toma uno nuevo.
CREATE FUNCTION pkg_sga_calendarizacion.prc_ins_calendarizacion(
    en_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    en_servicio integer DEFAULT NULL,
    en_periodo_academico integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_calendarizacion (cal_id, cal_codigo, cal_nombre, cal_descripcion, cal_ser_id, cal_pac_id)
    VALUES (coalesce(en_id, nextval('ssga_calendarizacion')), ec_codigo, ec_nombre, ec_descripcion, en_servicio,
            en_periodo_academico)
    RETURNING cal_id INTO sn_id;
END
$$;

-- Actualiza un calendario y su fecha de registro.
CREATE FUNCTION pkg_sga_calendarizacion.prc_act_calendarizacion(
    en_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    en_servicio integer DEFAULT NULL,
    en_periodo_academico integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_calendarizacion
    SET cal_codigo = ec_codigo, cal_nombre = ec_nombre, cal_descripcion = ec_descripcion, cal_ser_id = en_servicio,
        cal_pac_id = en_periodo_academico, cal_fecha_registro = now(),
        cal_version_registro = cal_version_registro + 1
    WHERE cal_id = en_id;
END
$$;

-- Elimina un calendario con sus actividades y los ámbitos de estas.
CREATE FUNCTION pkg_sga_calendarizacion.prc_eli_calendarizacion(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_cal_detalle
    WHERE cad_clc_id IN (SELECT clc_id FROM tsga_cal_ase_configuracion WHERE clc_cal_id = en_id);
    DELETE FROM tsga_cal_ase_configuracion WHERE clc_cal_id = en_id;
    DELETE FROM tsga_calendarizacion WHERE cal_id = en_id;
END
$$;

-- Un calendario por id.
CREATE FUNCTION pkg_sga_calendarizacion.prc_obt_calendarizacion(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cal.cal_id, cal.cal_codigo, cal.cal_descripcion, cal.cal_nombre, cal.cal_pac_id AS pac_id,
               cal.cal_ser_id AS ser_id
        FROM tsga_calendarizacion cal
        WHERE cal.cal_id = en_id;
END
$$;

-- Calendarios cuyo código y nombre contienen ec_codigo y ec_nombre, del servicio y período dados
-- (0 o nulos no filtran), con los nombres del servicio y del período.
CREATE FUNCTION pkg_sga_calendarizacion.prc_list_calendarizacions(
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_servicio integer DEFAULT NULL,
    en_periodo_academico integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cal.cal_id, cal.cal_nombre, cal.cal_codigo, ser.ser_nombre, pac.pac_nombre
        FROM tsga_calendarizacion cal
        JOIN tsga_servicio ser ON ser.ser_id = cal.cal_ser_id
        LEFT JOIN tsga_periodo_academico pac ON pac.pac_id = cal.cal_pac_id
        WHERE (coalesce(ec_codigo, '') = '' OR cal.cal_codigo ILIKE '%' || ec_codigo || '%')
          AND (coalesce(ec_nombre, '') = '' OR cal.cal_nombre ILIKE '%' || ec_nombre || '%')
          AND (coalesce(en_servicio, 0) = 0 OR cal.cal_ser_id = en_servicio)
          AND (coalesce(en_periodo_academico, 0) = 0 OR cal.cal_pac_id = en_periodo_academico)
        ORDER BY cal.cal_nombre, cal.cal_id;
END
$$;

-- Cuántas filas de otras tablas (fuera de sus actividades) usan el calendario en_id.
CREATE FUNCTION pkg_sga_calendarizacion.prc_vrf_es_util_calendario(
    en_id integer DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE plpgsql AS $$
BEGIN
    sn_cantidad := pkg_sga_util.fn_contar_referencias('tsga_calendarizacion', en_id,
        ARRAY['tsga_cal_ase_configuracion']);
END
$$;

-- Fecha del último calendario registrado o actualizado; nula si no hay calendarios.
CREATE FUNCTION pkg_sga_calendarizacion.prc_get_maxima_fecha_cal(
    OUT sf_resultado date)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT max(cal_fecha_registro)::date INTO sf_resultado FROM tsga_calendarizacion;
END
$$;
