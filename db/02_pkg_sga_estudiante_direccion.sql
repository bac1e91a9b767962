-- PKG_SGA_ESTUDIANTE_DIRECCION: direcciones de una persona (PersonaDireccionDao).
CREATE SCHEMA pkg_sga_estudiante_direccion;

-- Inserta una dirección del ente en_padre_id.
CREATE FUNCTION pkg_sga_estudiante_direccion.prc_ins_estudiante_direccion(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_dir_tipo_id integer DEFAULT NULL,
    en_dir_pais_id integer DEFAULT NULL,
    en_dir_provincia_id integer DEFAULT NULL,
    en_dir_canton_id integer DEFAULT NULL,
    en_dir_parroquia_id integer DEFAULT NULL,
    en_dir_zona integer DEFAULT NULL,
    ec_dir_calle_principal text DEFAULT NULL,
    ec_dir_calle_secundaria text DEFAULT NULL,
    ec_dir_barrio text DEFAULT NULL,
    ec_dir_edificio text DEFAULT NULL,
    en_dir_piso integer DEFAULT NULL,
    ec_dir_departamento text DEFAULT NULL,
    ec_dir_oficina text DEFAULT NULL,
    ec_dir_referencia text DEFAULT NULL,
    ec_dir_numero text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_direccion (dir_id, dir_ent_id, dir_tipo_id, dir_pais_id, dir_provincia_id, dir_canton_id, dir_parroquia_id, dir_zona, dir_calle_principal, dir_calle_secundaria, dir_barrio, dir_edificio, dir_piso, dir_departamento, dir_oficina, dir_referencia, dir_numero)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_direccion', 'dir_id'))), en_padre_id, nullif(en_dir_tipo_id, 0), nullif(en_dir_pais_id, 0), nullif(en_dir_provincia_id, 0), nullif(en_dir_canton_id, 0), nullif(en_dir_parroquia_id, 0), nullif(en_dir_zona, 0), ec_dir_calle_principal, ec_dir_calle_secundaria, ec_dir_barrio, ec_dir_edificio, en_dir_piso, ec_dir_departamento, ec_dir_oficina, ec_dir_referencia, ec_dir_numero)
    RETURNING dir_id INTO sn_id;
END
$$;

-- Actualiza una dirección si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_estudiante_direccion.prc_act_estudiante_direccion(
    en_id integer DEFAULT NULL,
    en_dir_tipo_id integer DEFAULT NULL,
    en_dir_pais_id integer DEFAULT NULL,
    en_dir_provincia_id integer DEFAULT NULL,
    en_dir_canton_id integer DEFAULT NULL,
    en_dir_parroquia_id integer DEFAULT NULL,
    en_dir_zona integer DEFAULT NULL,
    ec_dir_calle_principal text DEFAULT NULL,
    ec_dir_calle_secundaria text DEFAULT NULL,
    ec_dir_barrio text DEFAULT NULL,
    ec_dir_edificio text DEFAULT NULL,
    en_dir_piso integer DEFAULT NULL,
    ec_dir_departamento text DEFAULT NULL,
    ec_dir_oficina text DEFAULT NULL,
    ec_dir_referencia text DEFAULT NULL,
    ec_dir_numero text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_direccion
    SET dir_tipo_id = nullif(en_dir_tipo_id, 0), dir_pais_id = nullif(en_dir_pais_id, 0), dir_provincia_id = nullif(en_dir_provincia_id, 0), dir_canton_id = nullif(en_dir_canton_id, 0), dir_parroquia_id = nullif(en_dir_parroquia_id, 0), dir_zona = nullif(en_dir_zona, 0), dir_calle_principal = ec_dir_calle_principal, dir_calle_secundaria = ec_dir_calle_secundaria, dir_barrio = ec_dir_barrio, dir_edificio = ec_dir_edificio, dir_piso = en_dir_piso, dir_departamento = ec_dir_departamento, dir_oficina = ec_dir_oficina, dir_referencia = ec_dir_referencia, dir_numero = ec_dir_numero,
        dir_version_registro = dir_version_registro + 1
    WHERE dir_id = en_id AND (en_version_registro IS NULL OR dir_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina una dirección.
CREATE FUNCTION pkg_sga_estudiante_direccion.prc_eli_estudiante_direccion(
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

-- Las direcciones del ente en_padre_id, o la dirección en_id.
CREATE FUNCTION pkg_sga_estudiante_direccion.prc_obt_estudiante_direccions(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT dir.dir_id AS det_id, coalesce(dir.dir_tipo_id, 0) AS dir_tipo_id, coalesce(dir.dir_pais_id, 0) AS dir_pais_id,
               coalesce(dir.dir_provincia_id, 0) AS dir_provincia_id, coalesce(dir.dir_canton_id, 0) AS dir_canton_id,
               coalesce(dir.dir_parroquia_id, 0) AS dir_parroquia_id, coalesce(dir.dir_zona, 0) AS dir_zona,
               dir.dir_calle_principal, dir.dir_calle_secundaria, dir.dir_barrio, dir.dir_referencia, dir.dir_numero,
               pai.itc_nombre AS pais_nombre, pro.itc_nombre AS provincia_nombre, can.itc_nombre AS canton_nombre,
               par.itc_nombre AS parroquia_nombre, zon.itc_nombre AS zona_nombre, dir.dir_version_registro AS det_version_registro
        FROM tsga_direccion dir
        LEFT JOIN tadm_item_catalogo pai ON pai.itc_id = dir.dir_pais_id
        LEFT JOIN tadm_item_catalogo pro ON pro.itc_id = dir.dir_provincia_id
        LEFT JOIN tadm_item_catalogo can ON can.itc_id = dir.dir_canton_id
        LEFT JOIN tadm_item_catalogo par ON par.itc_id = dir.dir_parroquia_id
        LEFT JOIN tadm_item_catalogo zon ON zon.itc_id = dir.dir_zona
        WHERE (en_id IS NULL OR dir.dir_id = en_id) AND (en_padre_id IS NULL OR dir.dir_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY dir.dir_id;
END
$$;
