-- PKG_SEG_ROL: roles de los sistemas (RolDao, SyRoleProvider, IsWorkingTimeAllowedDao).
CREATE SCHEMA pkg_seg_rol;

CREATE FUNCTION pkg_seg_rol.prc_ins_rol(
    en_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    ec_activo text DEFAULT NULL,
    ec_eliminado text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    en_sistema integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer,
    OUT sc_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_rol (rol_id, sis_id, rol_codigo, rol_nombre, rol_descripcion, rol_activo, rol_eliminacion)
    VALUES (coalesce(en_id, nextval('tseg_rol_rol_id_seq')), en_sistema, ec_codigo, ec_nombre, ec_descripcion,
            coalesce(ec_activo, 'S'), coalesce(ec_eliminado, 'S'))
    RETURNING rol_id, rol_guid INTO sn_id, sc_guid;
END
$$;

-- Actualiza un rol si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_seg_rol.prc_act_rol(
    en_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    ec_activo text DEFAULT NULL,
    ec_eliminado text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    en_sistema integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_rol
    SET rol_nombre = ec_nombre, rol_descripcion = ec_descripcion, rol_activo = coalesce(ec_activo, rol_activo),
        rol_eliminacion = coalesce(ec_eliminado, rol_eliminacion), rol_codigo = ec_codigo,
        sis_id = coalesce(en_sistema, sis_id), rol_version_registro = rol_version_registro + 1
    WHERE rol_id = en_id AND (en_version_registro IS NULL OR rol_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un rol; sn_filas_afectadas 0 = concurrencia, -1 = lo tiene un usuario o un permiso.
CREATE FUNCTION pkg_seg_rol.prc_eli_rol(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF pkg_sga_util.fn_contar_referencias('tseg_rol', en_id, ARRAY[]::text[]) > 0 THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tseg_rol
    WHERE rol_id = en_id AND (en_version_registro IS NULL OR rol_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Roles: todos, los del sistema en_id, o los que cumplen ec_codigo / ec_nombre (contienen) y
-- en_sistema (0 o nulo no filtran).
CREATE FUNCTION pkg_seg_rol.prc_list_roles(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_sistema integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT rol.rol_id, rol.sis_id, rol.rol_codigo, rol.rol_nombre, rol.rol_descripcion, rol.rol_activo,
               rol.rol_eliminacion, rol.rol_guid, sis.sis_guid
        FROM tseg_rol rol
        JOIN tsga_sistema sis ON sis.sis_id = rol.sis_id
        WHERE (coalesce(en_id, 0) = 0 OR rol.sis_id = en_id)
          AND (coalesce(en_sistema, 0) = 0 OR rol.sis_id = en_sistema)
          AND (coalesce(ec_codigo, '') = '' OR rol.rol_codigo ILIKE '%' || ec_codigo || '%')
          AND (coalesce(ec_nombre, '') = '' OR rol.rol_nombre ILIKE '%' || ec_nombre || '%')
        ORDER BY rol.rol_nombre;
END
$$;

-- Un rol por id (en_id) o por guid (ec_guid).
CREATE FUNCTION pkg_seg_rol.prc_obt_rol(
    en_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT rol.rol_id, rol.rol_codigo, rol.rol_nombre, rol.rol_descripcion, rol.sis_id, rol.rol_activo,
               rol.rol_eliminacion, rol.rol_guid, sis.sis_guid, rol.rol_version_registro
        FROM tseg_rol rol
        JOIN tsga_sistema sis ON sis.sis_id = rol.sis_id
        WHERE rol.rol_id = en_id OR rol.rol_guid = upper(ec_guid);
END
$$;

-- 1 si el usuario de la cuenta ec_login tiene vigente y activo el rol en_rol_id y la hora actual
-- está dentro del horario de trabajo del rol (sin horario, todo el día); si no, 0.
CREATE FUNCTION pkg_seg_rol.prc_vrf_horario_rol(
    ec_login text DEFAULT NULL,
    en_rol_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM tseg_cuenta cta
    JOIN tseg_usuario_rol uro ON uro.ent_id = cta.ent_id
    JOIN tseg_rol rol ON rol.rol_id = uro.rol_id
    WHERE lower(cta.cta_login) = lower(ec_login) AND rol.rol_id = en_rol_id AND rol.rol_activo = 'S'
      AND (uro.uro_fecha_vencimiento IS NULL OR uro.uro_fecha_vencimiento > localtimestamp)
      AND localtime BETWEEN coalesce(rol.rol_hora_inicio, '00:00') AND coalesce(rol.rol_hora_fin, '24:00');
    sn_resultado := least(sn_resultado, 1);
END
$$;
