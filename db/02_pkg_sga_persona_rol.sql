-- PKG_SGA_PERSONA_ROL: roles de una persona (PersonaRolDao).
CREATE SCHEMA pkg_sga_persona_rol;

-- Inserta un rol del ente en_padre_id.
CREATE FUNCTION pkg_sga_persona_rol.prc_ins_persona_rol(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_pro_rol_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_persona_rol (pro_id, pro_ent_id, pro_rol_id)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_persona_rol', 'pro_id'))), en_padre_id, nullif(en_pro_rol_id, 0))
    RETURNING pro_id INTO sn_id;
END
$$;

-- Actualiza un rol si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_persona_rol.prc_act_persona_rol(
    en_id integer DEFAULT NULL,
    en_pro_rol_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_persona_rol
    SET pro_rol_id = nullif(en_pro_rol_id, 0),
        pro_version_registro = pro_version_registro + 1
    WHERE pro_id = en_id AND (en_version_registro IS NULL OR pro_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un rol.
CREATE FUNCTION pkg_sga_persona_rol.prc_eli_persona_rol(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_persona_rol
    WHERE pro_id = en_id AND (en_version_registro IS NULL OR pro_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los roles del ente en_padre_id.
CREATE FUNCTION pkg_sga_persona_rol.prc_list_rol(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pro.pro_id, rol.itc_nombre AS rolnombre, rol.itc_codigo AS rolcodigo, pro.pro_rol_id, rol.itc_nombre AS rol_name,
               pro.pro_version_registro
        FROM tsga_persona_rol pro
        JOIN tadm_item_catalogo rol ON rol.itc_id = pro.pro_rol_id
        WHERE pro.pro_ent_id = en_padre_id
        ORDER BY pro.pro_id;
END
$$;

-- Los roles del ente en_padre_id, o el rol en_id.
CREATE FUNCTION pkg_sga_persona_rol.prc_obt_persona_rols(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pro.pro_id, pro.pro_rol_id, rol.itc_nombre AS rol_name, pro.pro_version_registro
        FROM tsga_persona_rol pro
        JOIN tadm_item_catalogo rol ON rol.itc_id = pro.pro_rol_id
        WHERE (en_id IS NULL OR pro.pro_id = en_id) AND (en_padre_id IS NULL OR pro.pro_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY pro.pro_id;
END
$$;
