-- PKG_SGA_DIRECCION: direcciones de un ente (OrganizacionApoyoDireccionDao, PersonaDireccionList,
-- OrganizacionApoyoDireccionList).
CREATE SCHEMA pkg_sga_direccion;

-- Inserta una dirección del ente en_padre_id.
CREATE FUNCTION pkg_sga_direccion.prc_ins_direccion_completa(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_calle_principal text DEFAULT NULL,
    ec_calle_secundaria text DEFAULT NULL,
    ec_referencia text DEFAULT NULL,
    ec_numero text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_direccion (dir_id, dir_ent_id, dir_tipo_id, dir_calle_principal, dir_calle_secundaria, dir_referencia,
                                dir_numero)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_direccion', 'dir_id'))), en_padre_id, nullif(en_tipo_id, 0),
            ec_calle_principal, ec_calle_secundaria, ec_referencia, ec_numero)
    RETURNING dir_id INTO sn_id;
END
$$;

-- Actualiza una dirección si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_direccion.prc_act_direccion_completa(
    en_id integer DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_calle_principal text DEFAULT NULL,
    ec_calle_secundaria text DEFAULT NULL,
    ec_referencia text DEFAULT NULL,
    ec_numero text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_direccion
    SET dir_tipo_id = nullif(en_tipo_id, 0), dir_calle_principal = ec_calle_principal,
        dir_calle_secundaria = ec_calle_secundaria, dir_referencia = ec_referencia, dir_numero = ec_numero,
        dir_version_registro = dir_version_registro + 1
    WHERE dir_id = en_id AND (en_version_registro IS NULL OR dir_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina una dirección con sus teléfonos.
CREATE FUNCTION pkg_sga_direccion.prc_eli_direccion_completa(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_direccion
    WHERE dir_id = en_id AND (en_version_registro IS NULL OR dir_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Las direcciones de la organización en_padre_id, o la dirección en_id.
CREATE FUNCTION pkg_sga_direccion.prc_obt_dir_ente_org(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT dir_id, coalesce(dir_tipo_id, 0) AS dir_tipo_id, dir_id AS det_id, dir_calle_principal, dir_numero,
               dir_calle_secundaria, dir_referencia, dir_version_registro
        FROM tsga_direccion
        WHERE (en_id IS NULL OR dir_id = en_id) AND (en_padre_id IS NULL OR dir_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY dir_id;
END
$$;

-- Las direcciones del ente en_padre_id con los nombres y guids de sus lugares y tipo.
CREATE FUNCTION pkg_sga_direccion.prc_obt_direcciones_ente(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT dir.dir_id, dir.dir_id AS det_id, dir.dir_calle_principal, dir.dir_calle_secundaria, dir.dir_numero,
               tip.itc_nombre AS tipodireccion_nombre, coalesce(dir.dir_tipo_id, 0) AS dir_tipo_id,
               tip.itc_guid AS tipodireccion_guid, dir.dir_referencia, dir.dir_guid AS det_guid,
               can.itc_guid AS canton_guid, can.itc_nombre AS canton_nombre, pai.itc_guid AS pais_guid,
               pai.itc_nombre AS pais_nombre, par.itc_guid AS parroquia_guid, par.itc_nombre AS parroquia_nombre,
               pro.itc_guid AS provincia_guid, pro.itc_nombre AS provincia_nombre, zon.itc_guid AS zona_guid,
               zon.itc_nombre AS zona_nombre, dir.dir_barrio
        FROM tsga_direccion dir
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = dir.dir_tipo_id
        LEFT JOIN tadm_item_catalogo pai ON pai.itc_id = dir.dir_pais_id
        LEFT JOIN tadm_item_catalogo pro ON pro.itc_id = dir.dir_provincia_id
        LEFT JOIN tadm_item_catalogo can ON can.itc_id = dir.dir_canton_id
        LEFT JOIN tadm_item_catalogo par ON par.itc_id = dir.dir_parroquia_id
        LEFT JOIN tadm_item_catalogo zon ON zon.itc_id = dir.dir_zona
        WHERE dir.dir_ent_id = en_padre_id
        ORDER BY dir.dir_id;
END
$$;
