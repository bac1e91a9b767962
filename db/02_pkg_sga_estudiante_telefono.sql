-- PKG_SGA_ESTUDIANTE_TELEFONO: teléfonos de una persona (PersonaTelefonoDao) y de una organización
-- (OrganizacionApoyoTelefonoList).
CREATE SCHEMA pkg_sga_estudiante_telefono;

-- Inserta un teléfono del ente en_padre_id.
CREATE FUNCTION pkg_sga_estudiante_telefono.prc_ins_estudiante_telefono(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_tel_operadora integer DEFAULT NULL,
    ec_tel_codigo_pais text DEFAULT NULL,
    en_tel_codigo_local text DEFAULT NULL,
    ec_tel_numero_usuario text DEFAULT NULL,
    en_tel_tipo integer DEFAULT NULL,
    en_tel_extension integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_telefono (tel_id, tel_ent_id, tel_operadora, tel_codigo_pais, tel_codigo_local, tel_numero_usuario, tel_tipo, tel_extension)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_telefono', 'tel_id'))), en_padre_id, nullif(en_tel_operadora, 0), ec_tel_codigo_pais, en_tel_codigo_local, ec_tel_numero_usuario, nullif(en_tel_tipo, 0), coalesce(en_tel_extension, 0))
    RETURNING tel_id INTO sn_id;
END
$$;

-- Actualiza un teléfono si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_estudiante_telefono.prc_act_estudiante_telefono(
    en_id integer DEFAULT NULL,
    en_tel_operadora integer DEFAULT NULL,
    ec_tel_codigo_pais text DEFAULT NULL,
    en_tel_codigo_local text DEFAULT NULL,
    ec_tel_numero_usuario text DEFAULT NULL,
    en_tel_tipo integer DEFAULT NULL,
    en_tel_extension integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_telefono
    SET tel_operadora = nullif(en_tel_operadora, 0), tel_codigo_pais = ec_tel_codigo_pais, tel_codigo_local = en_tel_codigo_local, tel_numero_usuario = ec_tel_numero_usuario, tel_tipo = nullif(en_tel_tipo, 0), tel_extension = coalesce(en_tel_extension, 0),
        tel_version_registro = tel_version_registro + 1
    WHERE tel_id = en_id AND (en_version_registro IS NULL OR tel_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un teléfono.
CREATE FUNCTION pkg_sga_estudiante_telefono.prc_eli_estudiante_telefono(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_telefono
    WHERE tel_id = en_id AND (en_version_registro IS NULL OR tel_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los teléfonos del ente en_padre_id, o el teléfono en_id.
CREATE FUNCTION pkg_sga_estudiante_telefono.prc_obt_estudiante_telefonos(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tel.tel_id AS det_id, tel.tel_id, tel.tel_extension, coalesce(tel.tel_operadora, 0) AS tel_operadora,
               tel.tel_codigo_pais, tel.tel_codigo_local, tel.tel_numero_usuario, coalesce(tel.tel_tipo, 0) AS tel_tipo,
               tel.tel_version_registro AS det_version_registro, tel.tel_guid, ope.itc_nombre AS operadora_nombre,
               ope.itc_guid AS operadora_guid, tip.itc_nombre AS tipo, tip.itc_guid AS tipo_guid
        FROM tsga_telefono tel
        LEFT JOIN tadm_item_catalogo ope ON ope.itc_id = tel.tel_operadora
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = tel.tel_tipo
        WHERE (en_id IS NULL OR tel.tel_id = en_id) AND (en_padre_id IS NULL OR tel.tel_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY tel.tel_id;
END
$$;
