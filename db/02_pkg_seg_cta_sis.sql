-- PKG_SEG_CTA_SIS: los sistemas de cada cuenta y su estado (CuentaSistemaDao, CuentaSistemaExisteDao,
-- UserBlockedDao).
CREATE SCHEMA pkg_seg_cta_sis;

-- Da a la cuenta en_padre_id el sistema en_sis_id con el estado en_cts_estado_id.
CREATE FUNCTION pkg_seg_cta_sis.prc_ins_cta_sis(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_sis_id integer DEFAULT NULL,
    en_cts_estado_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer,
    OUT sc_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_cuenta_sistema (cts_id, cta_id, sis_id, cts_estado_id)
    VALUES (coalesce(en_id, nextval('tseg_cuenta_sistema_cts_id_seq')), en_padre_id, en_sis_id, en_cts_estado_id)
    RETURNING cts_id, cts_guid INTO sn_id, sc_guid;
END
$$;

CREATE FUNCTION pkg_seg_cta_sis.prc_act_cta_sis(
    en_id integer DEFAULT NULL,
    en_sis_id integer DEFAULT NULL,
    en_cts_estado_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_cuenta_sistema
    SET sis_id = en_sis_id, cts_estado_id = en_cts_estado_id, cts_version_registro = cts_version_registro + 1
    WHERE cts_id = en_id AND (en_version_registro IS NULL OR cts_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

CREATE FUNCTION pkg_seg_cta_sis.prc_eli_cta_sis(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tseg_cuenta_sistema
    WHERE cts_id = en_id AND (en_version_registro IS NULL OR cts_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Un sistema de cuenta por id (en_id), o los de la cuenta en_padre_id.
CREATE FUNCTION pkg_seg_cta_sis.prc_obt_cta_sis(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cts.cts_id, cts.cts_estado_id, cts.cts_guid AS guid, cts.sis_id, cts.cts_version_registro,
               sis.sis_guid, sis.sis_nombre, est.itc_nombre
        FROM tseg_cuenta_sistema cts
        JOIN tsga_sistema sis ON sis.sis_id = cts.sis_id
        JOIN tadm_item_catalogo est ON est.itc_id = cts.cts_estado_id
        WHERE cts.cts_id = en_id OR cts.cta_id = en_padre_id
        ORDER BY sis.sis_nombre;
END
$$;

-- Cuántas cuentas con login ec_login tienen el sistema de código ec_sis_codigo.
CREATE FUNCTION pkg_seg_cta_sis.prc_obt_cta_sis_cant(
    ec_login text DEFAULT NULL,
    ec_sis_codigo text DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_cantidad
    FROM tseg_cuenta cta
    JOIN tseg_cuenta_sistema cts ON cts.cta_id = cta.cta_id
    JOIN tsga_sistema sis ON sis.sis_id = cts.sis_id
    WHERE lower(cta.cta_login) = lower(ec_login) AND sis.sis_codigo = ec_sis_codigo;
END
$$;

-- 1 si la cuenta ec_login está bloqueada (CUEBLOQUEADA) en el sistema de código ec_sistema; si no, 0.
CREATE FUNCTION pkg_seg_cta_sis.prc_obt_cta_sis_bloqueada(
    ec_login text DEFAULT NULL,
    ec_sistema text DEFAULT NULL,
    OUT sn_bloqueada integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT least(count(*), 1) INTO sn_bloqueada
    FROM tseg_cuenta cta
    JOIN tseg_cuenta_sistema cts ON cts.cta_id = cta.cta_id
    JOIN tsga_sistema sis ON sis.sis_id = cts.sis_id
    JOIN tadm_item_catalogo est ON est.itc_id = cts.cts_estado_id
    WHERE lower(cta.cta_login) = lower(ec_login) AND sis.sis_codigo = ec_sistema AND est.itc_codigo = 'CUEBLOQUEADA';
END
$$;
