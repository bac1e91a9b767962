-- PKG_SEG_CUENTA: cuentas de ingreso (CuentaDao, IsActiveAccountDao).
CREATE SCHEMA pkg_seg_cuenta;

-- Uso interno: las cuentas con los guid propio y de su ente (plpgsql, porque el guid del ente
-- llega en un archivo posterior).
CREATE FUNCTION pkg_seg_cuenta.fn_cuentas()
RETURNS TABLE (cta_id integer, cta_login text, cta_fecha_creacion timestamp, ent_id integer,
               cta_version_registro integer, guid text, ent_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT cta.cta_id, cta.cta_login, cta.cta_fecha_creacion, cta.ent_id, cta.cta_version_registro,
               cta.cta_guid, per.ent_guid
        FROM tseg_cuenta cta
        JOIN tsga_persona per ON per.ent_id = cta.ent_id;
END
$$;

CREATE FUNCTION pkg_seg_cuenta.prc_ins_cuenta(
    en_id integer DEFAULT NULL,
    ec_cta_login text DEFAULT NULL,
    ef_cta_fecha_creacion timestamp DEFAULT NULL,
    en_ente_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer,
    OUT sc_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_cuenta (cta_id, cta_login, cta_fecha_creacion, ent_id)
    VALUES (coalesce(en_id, nextval('tseg_cuenta_cta_id_seq')), ec_cta_login,
            coalesce(ef_cta_fecha_creacion, localtimestamp), en_ente_id)
    RETURNING cta_id, cta_guid INTO sn_id, sc_guid;
END
$$;

-- Actualiza una cuenta si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_seg_cuenta.prc_act_cuenta(
    en_id integer DEFAULT NULL,
    ec_cta_login text DEFAULT NULL,
    ef_cta_fecha_creacion timestamp DEFAULT NULL,
    en_ente_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_cuenta
    SET cta_login = ec_cta_login, cta_fecha_creacion = coalesce(ef_cta_fecha_creacion, cta_fecha_creacion),
        ent_id = en_ente_id, cta_version_registro = cta_version_registro + 1
    WHERE cta_id = en_id AND (en_version_registro IS NULL OR cta_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina una cuenta con sus sistemas; sn_filas_afectadas 0 = concurrencia, -1 = tiene sesiones.
CREATE FUNCTION pkg_seg_cuenta.prc_eli_cuenta(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM tseg_sesion WHERE cta_id = en_id) THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tseg_cuenta_sistema
    WHERE cta_id = (SELECT cta_id FROM tseg_cuenta
                    WHERE cta_id = en_id AND (en_version_registro IS NULL OR cta_version_registro = en_version_registro));
    DELETE FROM tseg_cuenta
    WHERE cta_id = en_id AND (en_version_registro IS NULL OR cta_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Una cuenta por id (en_id), la de un ente (en_padre_id) o por login (ec_login).
CREATE FUNCTION pkg_seg_cuenta.prc_obt_cuenta(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_login text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_cuenta.fn_cuentas()
        WHERE cta_id = en_id OR ent_id = en_padre_id OR lower(cta_login) = lower(ec_login);
END
$$;

CREATE FUNCTION pkg_seg_cuenta.prc_obt_cuenta_guid(
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_cuenta.fn_cuentas() WHERE guid = upper(ec_guid);
END
$$;

-- Búsqueda paginada de cuentas por identificación y nombres del ente y por sistema (vacíos o 0
-- no filtran).
CREATE FUNCTION pkg_seg_cuenta.prc_list_cuenta(
    ec_identificacion text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    en_sis_id integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(cta.cta_id ORDER BY cta.cta_login), '{}') INTO ids
    FROM tseg_cuenta cta
    JOIN tsga_persona per ON per.ent_id = cta.ent_id
    WHERE (coalesce(ec_identificacion, '') = '' OR per.ent_identificacion = ec_identificacion)
      AND (coalesce(ec_primer_apellido, '') = '' OR per.per_primer_apellido ILIKE ec_primer_apellido || '%')
      AND (coalesce(ec_segundo_apellido, '') = '' OR per.per_segundo_apellido ILIKE ec_segundo_apellido || '%')
      AND (coalesce(ec_primer_nombre, '') = '' OR per.per_primer_nombre ILIKE ec_primer_nombre || '%')
      AND (coalesce(ec_segundo_nombre, '') = '' OR per.per_segundo_nombre ILIKE ec_segundo_nombre || '%')
      AND (coalesce(en_sis_id, 0) = 0
           OR EXISTS (SELECT 1 FROM tseg_cuenta_sistema cts WHERE cts.cta_id = cta.cta_id AND cts.sis_id = en_sis_id));
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT cta.*
        FROM unnest(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
             WITH ORDINALITY AS pagina (id, fila)
        JOIN pkg_seg_cuenta.fn_cuentas() cta ON cta.cta_id = pagina.id
        ORDER BY pagina.fila;
END
$$;

-- Cuántos sistemas tienen activa (CUEACTIVA) la cuenta ec_login.
CREATE FUNCTION pkg_seg_cuenta.prc_obt_cuenta_activa(
    ec_login text DEFAULT NULL,
    OUT sn_activa integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_activa
    FROM tseg_cuenta cta
    JOIN tseg_cuenta_sistema cts ON cts.cta_id = cta.cta_id
    JOIN tadm_item_catalogo est ON est.itc_id = cts.cts_estado_id
    WHERE lower(cta.cta_login) = lower(ec_login) AND est.itc_codigo = 'CUEACTIVA';
END
$$;
