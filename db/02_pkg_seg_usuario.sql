-- PKG_SEG_USUARIO: usuarios (UsuarioDao, GetUsuarioSesionCmd). El id de un usuario es el de su ente.
CREATE SCHEMA pkg_seg_usuario;

-- Uso interno: los datos de los usuarios con su persona y su cuenta, como los leen UsuarioInfo y
-- Usuario (plpgsql, porque la identificación del ente llega en un archivo posterior).
CREATE FUNCTION pkg_seg_usuario.fn_usuarios()
RETURNS TABLE (ent_id integer, ent_identificacion text, ent_identificacion_tipo_id integer, per_primer_nombre text,
               per_segundo_nombre text, per_primer_apellido text, per_segundo_apellido text, cta_login text,
               cta_id integer, usr_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT usr.ent_id, per.ent_identificacion, coalesce(per.ent_identificacion_tipo_id, 0),
               per.per_primer_nombre, per.per_segundo_nombre, per.per_primer_apellido, per.per_segundo_apellido,
               cta.cta_login, coalesce(cta.cta_id, 0), usr.usr_guid
        FROM tseg_usuario usr
        JOIN tsga_persona per ON per.ent_id = usr.ent_id
        LEFT JOIN tseg_cuenta cta ON cta.ent_id = usr.ent_id;
END
$$;

-- Hace usuario al ente en_ent_id.
CREATE FUNCTION pkg_seg_usuario.prc_ins_usuario(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer,
    OUT sc_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_usuario (ent_id) VALUES (coalesce(en_ent_id, en_id))
    RETURNING ent_id, usr_guid INTO sn_id, sc_guid;
END
$$;

CREATE FUNCTION pkg_seg_usuario.prc_act_usuario(
    en_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_usuario SET ent_id = coalesce(en_ent_id, ent_id) WHERE ent_id = en_id;
END
$$;

CREATE FUNCTION pkg_seg_usuario.prc_eli_usuario(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tseg_usuario WHERE ent_id = en_id;
END
$$;

-- Un usuario por id (en_id o en_padre_id) o por guid (ec_guid).
CREATE FUNCTION pkg_seg_usuario.prc_obt_usuario(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_usuario.fn_usuarios() usr
        WHERE usr.ent_id = coalesce(en_id, en_padre_id) OR usr_guid = upper(ec_guid);
END
$$;

-- El usuario dueño de la cuenta ec_cuenta (el login, sin distinguir mayúsculas).
CREATE FUNCTION pkg_seg_usuario.prc_obt_usuario_cuenta(
    ec_cuenta text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_usuario.fn_usuarios() usr WHERE lower(cta_login) = lower(ec_cuenta);
END
$$;

-- Búsqueda paginada de usuarios por nombres e identificación (vacíos no filtran).
CREATE FUNCTION pkg_seg_usuario.prc_obt_list_usuario(
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(ent_id ORDER BY per_primer_apellido, per_primer_nombre, ent_id), '{}') INTO ids
    FROM pkg_seg_usuario.fn_usuarios() usr
    WHERE (coalesce(ec_primer_nombre, '') = '' OR per_primer_nombre ILIKE ec_primer_nombre || '%')
      AND (coalesce(ec_segundo_nombre, '') = '' OR per_segundo_nombre ILIKE ec_segundo_nombre || '%')
      AND (coalesce(ec_primer_apellido, '') = '' OR per_primer_apellido ILIKE ec_primer_apellido || '%')
      AND (coalesce(ec_segundo_apellido, '') = '' OR per_segundo_apellido ILIKE ec_segundo_apellido || '%')
      AND (coalesce(ec_identificacion, '') = '' OR ent_identificacion = ec_identificacion);
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT usr.*
        FROM unnest(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
             WITH ORDINALITY AS pagina (id, fila)
        JOIN pkg_seg_usuario.fn_usuarios() usr ON usr.ent_id = pagina.id
        ORDER BY pagina.fila;
END
$$;

-- Los usuarios con la identificación ec_identificacion.
CREATE FUNCTION pkg_seg_usuario.prc_obt_usuario_ident(
    ec_identificacion text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_usuario.fn_usuarios() usr WHERE ent_identificacion = ec_identificacion;
END
$$;

-- El usuario (id de su ente) dueño de la sesión en_sesion; 0 si no existe.
CREATE FUNCTION pkg_seg_usuario.prc_obt_usuario_sesion(
    en_sesion integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT coalesce(max(cta.ent_id), 0) INTO sn_resultado
    FROM tseg_sesion ses
    JOIN tseg_cuenta cta ON cta.cta_id = ses.cta_id
    WHERE ses.ses_id = en_sesion;
END
$$;
