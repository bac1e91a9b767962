-- PKG_SGA_USUARIO_CONSULTA: consulta de usuarios con sus roles (UsuarioConsultaDao).
CREATE SCHEMA pkg_sga_usuario_consulta;

-- Uso interno: un usuario por cada rol que tiene, con su identificación y su cuenta, que cumple
-- los filtros de la búsqueda (vacíos o 0 no filtran): ec_usuario es el login o la identificación.
-- Es plpgsql porque la identificación del ente llega en un archivo posterior.
CREATE FUNCTION pkg_sga_usuario_consulta.fn_usuarios_rol(
    ec_usuario text DEFAULT NULL,
    en_rol integer DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL)
RETURNS TABLE (ent_id integer, ent_identificacion text, tipo_identificacion_id integer, tipo_identificador text,
               per_primer_nombre text, per_segundo_nombre text, per_primer_apellido text,
               per_segundo_apellido text, rol_id integer, rol_nombre text, cta_login text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT usr.ent_id, per.ent_identificacion, coalesce(per.ent_identificacion_tipo_id, 0), tip.itc_nombre,
               per.per_primer_nombre, per.per_segundo_nombre, per.per_primer_apellido, per.per_segundo_apellido,
               rol.rol_id, rol.rol_nombre, cta.cta_login
        FROM tseg_usuario usr
        JOIN tsga_persona per ON per.ent_id = usr.ent_id
        JOIN tseg_usuario_rol uro ON uro.ent_id = usr.ent_id
        JOIN tseg_rol rol ON rol.rol_id = uro.rol_id
        LEFT JOIN tseg_cuenta cta ON cta.ent_id = usr.ent_id
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = per.ent_identificacion_tipo_id
        WHERE (coalesce(ec_usuario, '') = '' OR lower(cta.cta_login) = lower(ec_usuario)
               OR per.ent_identificacion = ec_usuario)
          AND (coalesce(en_rol, 0) = 0 OR rol.rol_id = en_rol)
          AND (coalesce(ec_primer_nombre, '') = '' OR per.per_primer_nombre ILIKE ec_primer_nombre || '%')
          AND (coalesce(ec_segundo_nombre, '') = '' OR per.per_segundo_nombre ILIKE ec_segundo_nombre || '%')
          AND (coalesce(ec_primer_apellido, '') = '' OR per.per_primer_apellido ILIKE ec_primer_apellido || '%')
          AND (coalesce(ec_segundo_apellido, '') = '' OR per.per_segundo_apellido ILIKE ec_segundo_apellido || '%');
END
$$;

-- Los roles del usuario con la identificación ec_identificacion de tipo en_tipo_id (0 o nulo: cualquiera).
CREATE FUNCTION pkg_sga_usuario_consulta.prc_obt_usuario_consulta(
    en_tipo_id integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_usuario_consulta.fn_usuarios_rol()
        WHERE ent_identificacion = ec_identificacion
          AND (coalesce(en_tipo_id, 0) = 0 OR tipo_identificacion_id = en_tipo_id)
        ORDER BY rol_nombre;
END
$$;

-- Búsqueda paginada de usuarios y sus roles (filtros como en fn_usuarios_rol); sin en_desde ni
-- en_hasta, todos (UsuarioConsultaList.Get(rol)).
CREATE FUNCTION pkg_sga_usuario_consulta.prc_obt_usuario_consultas(
    ec_usuario text DEFAULT NULL,
    en_rol integer DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM pkg_sga_usuario_consulta.fn_usuarios_rol(ec_usuario, en_rol, ec_primer_nombre, ec_segundo_nombre,
                                             ec_primer_apellido, ec_segundo_apellido);
    OPEN sq_resultados FOR
        SELECT *
        FROM pkg_sga_usuario_consulta.fn_usuarios_rol(ec_usuario, en_rol, ec_primer_nombre, ec_segundo_nombre,
                                                 ec_primer_apellido, ec_segundo_apellido)
        ORDER BY per_primer_apellido, per_primer_nombre, ent_id, rol_nombre
        OFFSET coalesce(en_desde, 1) - 1 LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Un usuario por el id de su ente.
CREATE FUNCTION pkg_sga_usuario_consulta.prc_obt_usuario_consulta_id(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT usr.ent_id, per.ent_identificacion, coalesce(per.ent_identificacion_tipo_id, 0) AS tipo_identificacion_id,
               tip.itc_nombre AS tipo_identificador, per.per_primer_nombre, per.per_segundo_nombre,
               per.per_primer_apellido, per.per_segundo_apellido
        FROM tseg_usuario usr
        JOIN tsga_persona per ON per.ent_id = usr.ent_id
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = per.ent_identificacion_tipo_id
        WHERE usr.ent_id = en_id;
END
$$;
