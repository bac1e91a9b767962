-- PKG_SGA_TELEFONO: teléfonos de una organización y de sus direcciones (OrganizacionApoyoTelefonoDao,
-- OrganizacionApoyoDireccionTelefonoDao).
CREATE SCHEMA pkg_sga_telefono;

-- Inserta un teléfono: de la organización en_padre_id o, si llega en_org_id, de la dirección
-- en_padre_id de la organización en_org_id.
CREATE FUNCTION pkg_sga_telefono.prc_ins_telefono_completo(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_operadora integer DEFAULT NULL,
    en_codigo_pais integer DEFAULT NULL,
    en_codigo_local text DEFAULT NULL,
    en_numero_usuario integer DEFAULT NULL,
    en_tipo integer DEFAULT NULL,
    en_org_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_telefono (tel_id, tel_ent_id, tel_dir_id, tel_operadora, tel_codigo_pais, tel_codigo_local,
                               tel_numero_usuario, tel_tipo)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_telefono', 'tel_id'))), coalesce(en_org_id, en_padre_id),
            CASE WHEN en_org_id IS NULL THEN NULL ELSE en_padre_id END, nullif(en_operadora, 0), en_codigo_pais::text,
            en_codigo_local, en_numero_usuario::text, nullif(en_tipo, 0))
    RETURNING tel_id INTO sn_id;
END
$$;

-- Actualiza un teléfono si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_telefono.prc_act_telefono_completo(
    en_id integer DEFAULT NULL,
    en_operadora integer DEFAULT NULL,
    en_codigo_pais integer DEFAULT NULL,
    en_codigo_local text DEFAULT NULL,
    en_numero_usuario integer DEFAULT NULL,
    en_tipo integer DEFAULT NULL,
    en_org_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_telefono
    SET tel_operadora = nullif(en_operadora, 0), tel_codigo_pais = en_codigo_pais::text, tel_codigo_local = en_codigo_local,
        tel_numero_usuario = en_numero_usuario::text, tel_tipo = nullif(en_tipo, 0),
        tel_version_registro = tel_version_registro + 1
    WHERE tel_id = en_id AND (en_version_registro IS NULL OR tel_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un teléfono.
CREATE FUNCTION pkg_sga_telefono.prc_eli_telefono_completo(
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

-- Uso interno: los teléfonos de la organización (en_dir nulo) o de una dirección.
CREATE FUNCTION pkg_sga_telefono.fn_telefonos(en_ent integer, en_dir integer, en_tel integer)
RETURNS TABLE (tel_id integer, det_id integer, tel_operadora integer, tel_codigo_pais text, tel_codigo_local text,
               tel_numero_usuario text, tel_tipo integer, tel_extension integer, tel_version_registro integer)
LANGUAGE sql STABLE AS $$
    SELECT tel.tel_id, coalesce(tel.tel_dir_id, tel.tel_id), coalesce(tel.tel_operadora, 0), tel.tel_codigo_pais,
           tel.tel_codigo_local, tel.tel_numero_usuario, coalesce(tel.tel_tipo, 0), tel.tel_extension,
           tel.tel_version_registro
    FROM tsga_telefono tel
    WHERE (en_tel IS NULL OR tel.tel_id = en_tel)
      AND (en_ent IS NULL OR (tel.tel_ent_id = en_ent AND tel.tel_dir_id IS NULL))
      AND (en_dir IS NULL OR tel.tel_dir_id = en_dir)
      AND coalesce(en_ent, en_dir, en_tel) IS NOT NULL
    ORDER BY tel.tel_id
$$;

-- Los teléfonos de la organización en_padre_id (no los de sus direcciones), o el teléfono en_id.
CREATE FUNCTION pkg_sga_telefono.prc_obt_tel_ente_org(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT * FROM pkg_sga_telefono.fn_telefonos(en_padre_id, NULL, en_id);
END
$$;

-- Los teléfonos de la dirección en_padre_id, o el teléfono en_id.
CREATE FUNCTION pkg_sga_telefono.prc_obt_tel_ente_dir(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT * FROM pkg_sga_telefono.fn_telefonos(NULL, en_padre_id, en_id);
END
$$;
