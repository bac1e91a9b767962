-- PKG_SGA_ORGANIZACION: organizaciones (OrganizacionApoyoDao, OrganizacionApoyoServicioDao,
-- OrganizacionDatosDao, OrganizacionDao, OrganizacionTipoClasificacionDao, UsadoOrganizacionApoyoDao,
-- OrganizacionInfo, BancosLookup).
CREATE SCHEMA pkg_sga_organizacion;

-- Inserta la organización; sn_id es su id de ente.
CREATE FUNCTION pkg_sga_organizacion.prc_ins_organizacion_completo(
    en_id integer DEFAULT NULL,
    en_tipo_ente integer DEFAULT NULL,
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    en_nacionalidad_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre_legal text DEFAULT NULL,
    ec_nombre_comercial text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_organizacion (ent_id, ent_tipo_ente_id, ent_identificacion_tipo_id, ent_identificacion,
                                   ent_nacionalidad_id, org_codigo, org_nombre_legal, org_nombre_comercial,
                                   org_descripcion)
    VALUES (coalesce(en_id, nextval('ssga_ente')),
            coalesce(nullif(en_tipo_ente, 0),
                     (SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
                      WHERE cat.cat_codigo = 'TIPOENTE' AND itc.itc_codigo = 'ORGANIZACI')),
            nullif(en_tipo_identificacion, 0), ec_identificacion, nullif(en_nacionalidad_id, 0), ec_codigo,
            ec_nombre_legal, ec_nombre_comercial, ec_descripcion)
    RETURNING ent_id INTO sn_id;
END
$$;

-- Actualiza la organización si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_organizacion.prc_act_organizacion_completo(
    en_id integer DEFAULT NULL,
    en_tipo_ente integer DEFAULT NULL,
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    en_nacionalidad_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre_legal text DEFAULT NULL,
    ec_nombre_comercial text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_organizacion
    SET org_codigo = ec_codigo, org_nombre_legal = ec_nombre_legal, org_nombre_comercial = ec_nombre_comercial,
        org_descripcion = ec_descripcion, ent_tipo_ente_id = coalesce(nullif(en_tipo_ente, 0), ent_tipo_ente_id),
        ent_identificacion_tipo_id = nullif(en_tipo_identificacion, 0), ent_identificacion = ec_identificacion,
        ent_nacionalidad_id = nullif(en_nacionalidad_id, 0), org_version_registro = org_version_registro + 1
    WHERE ent_id = en_id AND (en_version_registro IS NULL OR org_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Cuántas filas usan la organización en_id: formaciones académicas que la nombran y filas de
-- otras tablas que apuntan a ella (no sus tipos ni sus contactos) (UsadoOrganizacionApoyoCmd).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_org_utilizado(
    en_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    sn_resultado := (SELECT count(*) FROM tsga_formacion_academica WHERE fac_ent_id_org = en_id)
                  + pkg_sga_util.fn_contar_referencias('tsga_organizacion', en_id,
                                                       ARRAY['tsga_organizacion_tipo', 'tsga_contacto']);
END
$$;

-- Elimina la organización con sus tipos, contactos, direcciones, teléfonos y correos;
-- sn_filas_afectadas 0 = concurrencia, -1 = la organización está en uso.
CREATE FUNCTION pkg_sga_organizacion.prc_eli_organizacion_completo(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tsga_organizacion
                   WHERE ent_id = en_id
                     AND (en_version_registro IS NULL OR org_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    IF (SELECT p.sn_resultado FROM pkg_sga_organizacion.prc_obt_org_utilizado(en_id) p) > 0 THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tsga_organizacion_tipo WHERE ort_org_id = en_id;
    DELETE FROM tsga_contacto WHERE orc_org_id = en_id;
    DELETE FROM tsga_telefono WHERE tel_ent_id = en_id;
    DELETE FROM tsga_direccion WHERE dir_ent_id = en_id;
    DELETE FROM tsga_correo_electronico WHERE cel_ent_id = en_id;
    DELETE FROM tsga_organizacion WHERE ent_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Uso interno: las organizaciones con todas las columnas que leen sus lectores (org_tipo es su
-- primer tipo).
CREATE FUNCTION pkg_sga_organizacion.fn_organizaciones()
RETURNS TABLE (org_id integer, ent_id integer, org_codigo text, org_nombre_legal text, org_nombre_comercial text,
               org_descripcion text, ent_identificacion_tipo_id integer, ent_identificacion text, guid text,
               org_version_registro integer, org_tipo integer)
LANGUAGE sql STABLE AS $$
    SELECT org.ent_id, org.ent_id, org.org_codigo, org.org_nombre_legal, org.org_nombre_comercial, org.org_descripcion,
           coalesce(org.ent_identificacion_tipo_id, 0), org.ent_identificacion, org.org_guid, org.org_version_registro,
           coalesce((SELECT ort.ort_tipo FROM tsga_organizacion_tipo ort WHERE ort.ort_org_id = org.ent_id
                     ORDER BY ort.ort_id LIMIT 1), 0)
    FROM tsga_organizacion org
$$;

-- Una organización por id (en_id, o en_ent_id de OrganizacionInfo).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_organizacion(
    en_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_organizacion.fn_organizaciones() org WHERE org.ent_id = coalesce(en_id, en_ent_id);
END
$$;

-- La organización con esa identificación principal (RUC).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_org_ident_princ(
    ec_identificacion text DEFAULT NULL,
    OUT sq_resultado refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultado FOR
        SELECT * FROM pkg_sga_organizacion.fn_organizaciones() org WHERE org.ent_identificacion = ec_identificacion;
END
$$;

-- Las organizaciones de un tipo cuyo ítem tiene el código ec_cat_codigo (BancosLookup: BANCOS).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_bancos(
    ec_cat_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT org.ent_id, org.org_nombre_comercial
        FROM tsga_organizacion org
        WHERE EXISTS (SELECT 1 FROM tsga_organizacion_tipo ort
                      JOIN tadm_item_catalogo itc ON itc.itc_id = ort.ort_tipo
                      WHERE ort.ort_org_id = org.ent_id AND itc.itc_codigo = ec_cat_codigo)
        ORDER BY org.org_nombre_comercial;
END
$$;

-- Una organización por guid (OrganizacionApoyoServicioInfo).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_organizacion_guid(
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT org.ent_id AS org_id, org.org_codigo, org.org_nombre_legal, org.org_nombre_comercial, org.org_descripcion,
               org.org_guid AS guid
        FROM tsga_organizacion org
        WHERE org.ent_guid = upper(ec_guid);
END
$$;

-- Búsqueda paginada de organizaciones por código, nombre comercial (contienen lo dado), RUC y
-- tipo; los filtros vacíos no cuentan.
CREATE FUNCTION pkg_sga_organizacion.prc_obt_org_criterio(
    ec_codigo text DEFAULT NULL,
    ec_nombre_comercial text DEFAULT NULL,
    en_ruc text DEFAULT NULL,
    en_tipo integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_org_criterio (org_id integer, orden bigint) ON COMMIT DROP;
    DELETE FROM tmp_org_criterio;
    INSERT INTO tmp_org_criterio
    SELECT org.ent_id, row_number() OVER (ORDER BY org.org_nombre_comercial, org.ent_id)
    FROM tsga_organizacion org
    WHERE (coalesce(ec_codigo, '') = '' OR org.org_codigo ILIKE '%' || ec_codigo || '%')
      AND (coalesce(ec_nombre_comercial, '') = '' OR org.org_nombre_comercial ILIKE '%' || ec_nombre_comercial || '%')
      AND (coalesce(en_ruc, '') = '' OR org.ent_identificacion = en_ruc)
      AND (coalesce(en_tipo, 0) = 0 OR EXISTS (SELECT 1 FROM tsga_organizacion_tipo ort
                                               WHERE ort.ort_org_id = org.ent_id AND ort.ort_tipo = en_tipo));
    SELECT count(*) INTO sn_total_registros FROM tmp_org_criterio;
    OPEN sq_resultados FOR
        SELECT org.ent_id AS org_id, org.ent_id, org.org_codigo, org.org_nombre_legal, org.org_nombre_comercial,
               org.org_descripcion, org.org_guid AS guid, org.ent_identificacion,
               (SELECT string_agg(itc.itc_nombre, ', ' ORDER BY itc.itc_nombre) FROM tsga_organizacion_tipo ort
                JOIN tadm_item_catalogo itc ON itc.itc_id = ort.ort_tipo WHERE ort.ort_org_id = org.ent_id) AS itc_nombre
        FROM tmp_org_criterio t
        JOIN tsga_organizacion org ON org.ent_id = t.org_id
        WHERE t.orden >= coalesce(en_desde, 1) AND (en_hasta IS NULL OR t.orden <= en_hasta)
        ORDER BY t.orden;
END
$$;

-- Todas las organizaciones (OrganizacionDatosList, OrganizacionLookup).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_organizaciones(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ent_id AS org_id, ent_id, org_nombre_legal, org_nombre_comercial, org_descripcion
        FROM tsga_organizacion
        ORDER BY org_nombre_comercial;
END
$$;

-- Las organizaciones de un tipo, por id del ítem (en_id) o por su código (ec_tipo).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_organizaciones_tipo(
    en_id integer DEFAULT NULL,
    ec_tipo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT org.ent_id AS org_id, org.ent_id, org.org_nombre_legal, org.org_nombre_comercial, org.org_descripcion
        FROM tsga_organizacion org
        WHERE EXISTS (SELECT 1 FROM tsga_organizacion_tipo ort
                      JOIN tadm_item_catalogo itc ON itc.itc_id = ort.ort_tipo
                      WHERE ort.ort_org_id = org.ent_id
                        AND (en_id IS NULL OR itc.itc_id = en_id) AND (ec_tipo IS NULL OR itc.itc_codigo = upper(ec_tipo)))
        ORDER BY org.org_nombre_comercial;
END
$$;

-- Los tipos y clasificaciones de una organización.
CREATE FUNCTION pkg_sga_organizacion.prc_obt_tipo_clasif_org(
    en_id_org integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ort.ort_org_id AS org_id, ort.ort_tipo AS tipo_id, tip.itc_nombre AS tipo_nombre,
               coalesce(ort.ort_clasificacion, 0) AS clasificacion_id, cla.itc_nombre AS clasificacion_nombre
        FROM tsga_organizacion_tipo ort
        JOIN tadm_item_catalogo tip ON tip.itc_id = ort.ort_tipo
        LEFT JOIN tadm_item_catalogo cla ON cla.itc_id = ort.ort_clasificacion
        WHERE ort.ort_org_id = en_id_org
        ORDER BY ort.ort_id;
END
$$;

-- Las organizaciones de un tipo y clasificación (OrganizacionCriteria).
CREATE FUNCTION pkg_sga_organizacion.prc_obt_org_tipo_clasif(
    en_tipo integer DEFAULT NULL,
    en_clasificacion integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT DISTINCT org.ent_id, org.org_nombre_comercial
        FROM tsga_organizacion org
        JOIN tsga_organizacion_tipo ort ON ort.ort_org_id = org.ent_id
        WHERE (coalesce(en_tipo, 0) = 0 OR ort.ort_tipo = en_tipo)
          AND (coalesce(en_clasificacion, 0) = 0 OR ort.ort_clasificacion = en_clasificacion)
        ORDER BY org.org_nombre_comercial;
END
$$;
