-- PKG_SGA_CONTACTO: contactos de una organización, personas con un cargo (OrganizacionApoyoContactoDao).
CREATE SCHEMA pkg_sga_contacto;

-- Inserta la persona en_ente_id como contacto de la organización en_padre_id.
CREATE FUNCTION pkg_sga_contacto.prc_ins_contacto_completo(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_cargo text DEFAULT NULL,
    en_ente_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_contacto (orc_id, orc_org_id, orc_ent_id, cnt_cargo)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_contacto', 'orc_id'))), en_padre_id, en_ente_id, ec_cargo)
    RETURNING orc_id INTO sn_id;
END
$$;

-- Actualiza un contacto si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_contacto.prc_act_contacto_completo(
    en_id integer DEFAULT NULL,
    ec_cargo text DEFAULT NULL,
    en_ente_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_contacto
    SET cnt_cargo = ec_cargo, orc_ent_id = en_ente_id, orc_version_registro = orc_version_registro + 1
    WHERE orc_id = en_id AND (en_version_registro IS NULL OR orc_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un contacto.
CREATE FUNCTION pkg_sga_contacto.prc_eli_contacto_completo(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_contacto
    WHERE orc_id = en_id AND (en_version_registro IS NULL OR orc_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los contactos de la organización en_padre_id, el contacto en_id, o los contactos cuya persona
-- tiene la identificación ec_identificacion.
CREATE FUNCTION pkg_sga_contacto.prc_obt_contacto_org(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT orc.orc_id, orc.orc_ent_id AS ent_id, orc.cnt_cargo, orc.orc_version_registro
        FROM tsga_contacto orc
        JOIN tsga_persona per ON per.ent_id = orc.orc_ent_id
        WHERE (en_id IS NULL OR orc.orc_id = en_id) AND (en_padre_id IS NULL OR orc.orc_org_id = en_padre_id)
          AND (ec_identificacion IS NULL OR per.ent_identificacion = ec_identificacion)
          AND coalesce(en_id::text, en_padre_id::text, ec_identificacion) IS NOT NULL
        ORDER BY orc.orc_id;
END
$$;
