-- PKG_SEG_FUNCIONALIDADES: funcionalidades de los sistemas (FuncionalidadDao).
CREATE SCHEMA pkg_seg_funcionalidades;

-- Uso interno: la funcionalidad con su módulo.
CREATE VIEW pkg_seg_funcionalidades.vw_funcionalidad AS
    SELECT trx.trx_id, trx.sis_id, trx.mdl_id, mdl.mdl_nombre, trx.trx_nombre, trx.trx_codigo_funcionalidad,
           trx.trx_descripcion, trx.trx_url, trx.trx_estado, trx.trx_guid
    FROM tseg_funcionalidad trx
    JOIN tseg_modulo mdl ON mdl.mdl_id = trx.mdl_id;

-- Funcionalidades: todas, las del sistema de código ec_sistema, o las del sistema en_sistema_id y
-- del módulo en_mdl_id (0 o nulos no filtran).
CREATE FUNCTION pkg_seg_funcionalidades.prc_list_funcionalidades(
    ec_sistema text DEFAULT NULL,
    en_sistema_id integer DEFAULT NULL,
    en_mdl_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT trx.*
        FROM pkg_seg_funcionalidades.vw_funcionalidad trx
        JOIN tsga_sistema sis ON sis.sis_id = trx.sis_id
        WHERE (coalesce(ec_sistema, '') = '' OR sis.sis_codigo = ec_sistema)
          AND (coalesce(en_sistema_id, 0) = 0 OR trx.sis_id = en_sistema_id)
          AND (coalesce(en_mdl_id, 0) = 0 OR trx.mdl_id = en_mdl_id)
        ORDER BY trx.trx_nombre;
END
$$;

-- Una funcionalidad por id (en_id), las de un módulo (en_padre_id) o una por guid (ec_guid).
CREATE FUNCTION pkg_seg_funcionalidades.prc_obt_funcionalidad(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_seg_funcionalidades.vw_funcionalidad
        WHERE trx_id = en_id OR mdl_id = en_padre_id OR trx_guid = upper(ec_guid);
END
$$;
