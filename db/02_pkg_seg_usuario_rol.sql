-- PKG_SEG_USUARIO_ROL: roles de cada usuario (UsuarioRolDao, SyRoleProvider).
CREATE SCHEMA pkg_seg_usuario_rol;

-- Asigna el rol en_rol_id al usuario en_padre_id.
CREATE FUNCTION pkg_seg_usuario_rol.prc_ins_usuario_rol(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_rol_id integer DEFAULT NULL,
    ef_fecha_asignacion timestamp DEFAULT NULL,
    ef_fecha_vencimiento timestamp DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_usuario_rol (ent_id, rol_id, uro_fecha_asignacion, uro_fecha_vencimiento)
    VALUES (en_padre_id, en_rol_id, coalesce(ef_fecha_asignacion, localtimestamp), ef_fecha_vencimiento)
    RETURNING uro_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_seg_usuario_rol.prc_act_usuario_rol(
    en_id integer DEFAULT NULL,
    en_rol_id integer DEFAULT NULL,
    ef_fecha_asignacion timestamp DEFAULT NULL,
    ef_fecha_vencimiento timestamp DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_usuario_rol
    SET rol_id = en_rol_id, uro_fecha_asignacion = coalesce(ef_fecha_asignacion, uro_fecha_asignacion),
        uro_fecha_vencimiento = ef_fecha_vencimiento
    WHERE uro_id = en_id;
END
$$;

CREATE FUNCTION pkg_seg_usuario_rol.prc_eli_usuario_rol(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tseg_usuario_rol WHERE uro_id = en_id;
END
$$;

-- Los roles vigentes de un usuario: por su id (en_padre_id), por la asignación (en_id) o por el
-- login de su cuenta (ec_login, el proveedor de roles).
CREATE FUNCTION pkg_seg_usuario_rol.prc_obt_list_usr_rol(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_login text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT uro.uro_id, uro.rol_id, uro.uro_fecha_asignacion, uro.uro_fecha_vencimiento, uro.uro_guid,
               rol.rol_codigo, rol.rol_nombre, rol.rol_descripcion, rol.rol_guid, sis.sis_guid
        FROM tseg_usuario_rol uro
        JOIN tseg_rol rol ON rol.rol_id = uro.rol_id
        JOIN tsga_sistema sis ON sis.sis_id = rol.sis_id
        LEFT JOIN tseg_cuenta cta ON cta.ent_id = uro.ent_id
        WHERE (uro.uro_id = en_id OR uro.ent_id = en_padre_id OR lower(cta.cta_login) = lower(ec_login))
          AND (uro.uro_fecha_vencimiento IS NULL OR uro.uro_fecha_vencimiento > localtimestamp)
        ORDER BY rol.rol_nombre;
END
$$;

-- Los logins de las cuentas cuyos usuarios tienen vigente el rol de código ec_codigo.
CREATE FUNCTION pkg_seg_usuario_rol.prc_obt_list_rol_usr(
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT DISTINCT cta.cta_login
        FROM tseg_usuario_rol uro
        JOIN tseg_rol rol ON rol.rol_id = uro.rol_id
        JOIN tseg_cuenta cta ON cta.ent_id = uro.ent_id
        WHERE rol.rol_codigo = ec_codigo
          AND (uro.uro_fecha_vencimiento IS NULL OR uro.uro_fecha_vencimiento > localtimestamp)
        ORDER BY cta.cta_login;
END
$$;
