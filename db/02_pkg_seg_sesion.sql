-- PKG_SEG_SESION: sesiones de las cuentas (SesionDao) y las verificaciones de acceso
-- (CuentaUsuarioInactivaDao, ExisteSesionActivaDao).
CREATE SCHEMA pkg_seg_sesion;

CREATE FUNCTION pkg_seg_sesion.prc_ins_sesion(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_cta_id integer DEFAULT NULL,
    en_can_id integer DEFAULT NULL,
    ec_login text DEFAULT NULL,
    en_estado integer DEFAULT NULL,
    ef_fecha_inicio timestamp DEFAULT NULL,
    ef_fecha_fin timestamp DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_sesion (ses_id, cta_id, can_id, ses_login, ses_estado, ses_fecha_inicio, ses_fecha_fin)
    VALUES (coalesce(en_id, nextval('tseg_sesion_ses_id_seq')), en_cta_id, en_can_id, ec_login, en_estado,
            ef_fecha_inicio, ef_fecha_fin)
    RETURNING ses_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_seg_sesion.prc_act_sesion(
    en_id integer DEFAULT NULL,
    en_cta_id integer DEFAULT NULL,
    en_can_id integer DEFAULT NULL,
    ec_login text DEFAULT NULL,
    en_estado integer DEFAULT NULL,
    ef_fecha_inicio timestamp DEFAULT NULL,
    ef_fecha_fin timestamp DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_sesion
    SET cta_id = en_cta_id, can_id = en_can_id, ses_login = ec_login, ses_estado = en_estado,
        ses_fecha_inicio = ef_fecha_inicio, ses_fecha_fin = ef_fecha_fin
    WHERE ses_id = en_id;
END
$$;

-- Una sesión por id (en_id), o las de una cuenta (en_padre_id).
CREATE FUNCTION pkg_seg_sesion.prc_obt_sesion(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ses_id, cta_id, can_id, ses_login, ses_estado, ses_fecha_inicio, ses_fecha_fin
        FROM tseg_sesion
        WHERE ses_id = en_id OR cta_id = en_padre_id
        ORDER BY ses_id;
END
$$;

-- 1 si la cuenta ec_login no está activa (ítem CUEACTIVA de ESTADOCUENTA) en el sistema de código
-- ec_sistema, o no tiene cuenta en él; 0 si lo está.
CREATE FUNCTION pkg_seg_sesion.prc_obt_cuenta_inactiva(
    ec_login text DEFAULT NULL,
    ec_sistema text DEFAULT NULL,
    OUT sn_cuenta_inactiva integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT CASE WHEN count(*) > 0 THEN 0 ELSE 1 END INTO sn_cuenta_inactiva
    FROM tseg_cuenta cta
    JOIN tseg_cuenta_sistema cts ON cts.cta_id = cta.cta_id
    JOIN tsga_sistema sis ON sis.sis_id = cts.sis_id
    JOIN tadm_item_catalogo est ON est.itc_id = cts.cts_estado_id
    WHERE lower(cta.cta_login) = lower(ec_login) AND sis.sis_codigo = ec_sistema AND est.itc_codigo = 'CUEACTIVA';
END
$$;

-- Cuántas sesiones ACTIVA y aún no vencidas tiene la cuenta ec_login en el sistema ec_sistema.
CREATE FUNCTION pkg_seg_sesion.prc_obt_sesion_activa_usuario(
    ec_login text DEFAULT NULL,
    ec_sistema text DEFAULT NULL,
    OUT sn_sesion_activa integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_sesion_activa
    FROM tseg_sesion ses
    JOIN tseg_cuenta cta ON cta.cta_id = ses.cta_id
    JOIN tadm_item_catalogo est ON est.itc_id = ses.ses_estado
    WHERE lower(cta.cta_login) = lower(ec_login) AND est.itc_codigo = 'ACTIVA'
      AND (ses.ses_fecha_fin IS NULL OR ses.ses_fecha_fin > localtimestamp)
      AND EXISTS (SELECT 1 FROM tseg_cuenta_sistema cts JOIN tsga_sistema sis ON sis.sis_id = cts.sis_id
                  WHERE cts.cta_id = cta.cta_id AND sis.sis_codigo = ec_sistema);
END
$$;
