-- PKG_SEG_PERMISO: permisos de roles y usuarios sobre las acciones de las funcionalidades
-- (PermisoDao, ExistePermisoRolFunAccDao).
CREATE SCHEMA pkg_seg_permiso;

-- Uso interno: los permisos con su funcionalidad y su acción, como los lee PermisoInfo.
CREATE VIEW pkg_seg_permiso.vw_permiso AS
    SELECT prm.prm_id, prm.rol_id, prm.ent_id, prm.prm_nombre, trx.trx_id, trx.trx_codigo_funcionalidad,
           trx.trx_nombre, trx.trx_guid, prm.prm_autorizado, acc.acc_nombre, acc.acc_codigo, acc.acc_id,
           prm.prm_guid, prm.prm_fecha_creacion, acc.acc_guid, prm.tra_id
    FROM tseg_permiso prm
    JOIN tseg_funcionalidad_accion tra ON tra.tra_id = prm.tra_id
    JOIN tseg_funcionalidad trx ON trx.trx_id = tra.trx_id
    JOIN tseg_accion acc ON acc.acc_id = tra.acc_id;

CREATE FUNCTION pkg_seg_permiso.prc_ins_permiso(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_rol_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    en_tra_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ef_fecha_desde timestamp DEFAULT NULL,
    ec_autorizado text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer,
    OUT sc_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tseg_permiso (prm_id, rol_id, ent_id, tra_id, prm_nombre, prm_autorizado, prm_fecha_creacion)
    VALUES (coalesce(en_id, nextval('tseg_permiso_prm_id_seq')), coalesce(en_rol_id, en_padre_id), en_ent_id,
            en_tra_id, ec_nombre, coalesce(ec_autorizado, 'S'), coalesce(ef_fecha_desde, localtimestamp))
    RETURNING prm_id, prm_guid INTO sn_id, sc_guid;
END
$$;

CREATE FUNCTION pkg_seg_permiso.prc_act_permiso(
    en_id integer DEFAULT NULL,
    en_rol_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    en_tra_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ef_fecha_desde timestamp DEFAULT NULL,
    ec_autorizado text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tseg_permiso
    SET rol_id = en_rol_id, ent_id = en_ent_id, tra_id = en_tra_id, prm_nombre = ec_nombre,
        prm_fecha_creacion = coalesce(ef_fecha_desde, prm_fecha_creacion), prm_autorizado = ec_autorizado
    WHERE prm_id = en_id;
END
$$;

CREATE FUNCTION pkg_seg_permiso.prc_eli_permiso(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tseg_permiso WHERE prm_id = en_id;
END
$$;

-- Un permiso por id (en_id), los de un rol (en_padre_id) o uno por guid (ec_guid).
CREATE FUNCTION pkg_seg_permiso.prc_obt_permiso(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT prm_id, coalesce(rol_id, 0) AS rol_id, trx_id, tra_id, prm_nombre, prm_autorizado, prm_guid,
               prm_fecha_creacion
        FROM pkg_seg_permiso.vw_permiso
        WHERE prm_id = en_id OR rol_id = en_padre_id OR prm_guid = upper(ec_guid);
END
$$;

-- Los permisos de un usuario (en_id, el id de su ente): los suyos y los de sus roles vigentes y activos.
CREATE FUNCTION pkg_seg_permiso.prc_obt_permisos_usr(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT prm.*
        FROM pkg_seg_permiso.vw_permiso prm
        WHERE prm.ent_id = en_id
           OR prm.rol_id IN (SELECT uro.rol_id
                             FROM tseg_usuario_rol uro
                             JOIN tseg_rol rol ON rol.rol_id = uro.rol_id
                             WHERE uro.ent_id = en_id AND rol.rol_activo = 'S'
                               AND (uro.uro_fecha_vencimiento IS NULL OR uro.uro_fecha_vencimiento > localtimestamp))
        ORDER BY prm.trx_nombre, prm.acc_codigo;
END
$$;

-- Los permisos del rol en_id.
CREATE FUNCTION pkg_seg_permiso.prc_obt_permisos_rol(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_permiso.vw_permiso WHERE rol_id = en_id ORDER BY trx_nombre, acc_codigo;
END
$$;

-- Cuántos permisos tiene el rol sobre la acción de la funcionalidad (todos por guid).
CREATE FUNCTION pkg_seg_permiso.prc_vrf_fun_rol_acc(
    ec_rol_guid text DEFAULT NULL,
    ec_func_guid text DEFAULT NULL,
    ec_acc_guid text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM pkg_seg_permiso.vw_permiso prm
    JOIN tseg_rol rol ON rol.rol_id = prm.rol_id
    WHERE rol.rol_guid = upper(ec_rol_guid) AND prm.trx_guid = upper(ec_func_guid) AND prm.acc_guid = upper(ec_acc_guid);
END
$$;
