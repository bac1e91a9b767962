-- PKG_SGA_COMPONENTE_EDUCATIVO: componentes educativos y sus búsquedas (DAOs de
-- ModuloComponenteEducativo.DalAdo y ModuloOfertaAcademicaV2.DalAdo).
CREATE SCHEMA pkg_sga_componente_educativo;

-- Uso interno: los componentes con los nombres de su unidad, nivel, área y tipo.
-- num_hijos: componentes que lo integran (no hay componentes integradores aquí: 0).
CREATE FUNCTION pkg_sga_componente_educativo.fn_componentes()
RETURNS TABLE (coe_id integer, coe_codigo text, coe_nombre text, uop_id integer, uop_nombre text, nac_id integer,
               nac_nombre text, coe_area_formacion integer, area_formacion_nombre text, coe_tipo integer,
               tipo_nombre text, coe_eje_formacion integer, coe_numero_creditos integer, coe_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT coe.coe_id, coe.coe_codigo, coe.coe_nombre, uop.uop_id, uop.uop_nombre, nac.nac_id, nac.nac_nombre,
               coalesce(coe.coe_area_formacion, uop.uop_area_formacion), are.itc_nombre, coalesce(coe.coe_tipo, 0),
               tip.itc_nombre, coalesce(coe.coe_eje_formacion, 0), coe.coe_numero_creditos, coe.coe_guid
        FROM tsga_componente_educativo coe
        JOIN tsga_unidad_operativa uop ON uop.uop_id = coe.coe_uop_id
        JOIN tsga_nivel_academico nac ON nac.nac_id = coe.coe_nac_id
        LEFT JOIN tadm_item_catalogo are ON are.itc_id = coalesce(coe.coe_area_formacion, uop.uop_area_formacion)
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = coe.coe_tipo;
END
$$;

-- Un componente por id o por código exacto (ComponenteEducativoSimpleInfo, ComponenteEducativoInfo).
CREATE FUNCTION pkg_sga_componente_educativo.prc_obt_componente_educativo(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT c.*, '' AS eje_formacion_nombre FROM pkg_sga_componente_educativo.fn_componentes() c
        WHERE (en_id IS NOT NULL OR ec_codigo IS NOT NULL)
          AND (en_id IS NULL OR c.coe_id = en_id)
          AND (ec_codigo IS NULL OR upper(c.coe_codigo) = upper(trim(ec_codigo)));
END
$$;

-- Búsqueda paginada de componentes (ComponenteEducativoList, ComponenteModalidadList): ids en 0 o
-- nulos no filtran; código y nombre por contenido. Con ec_modalidades = 'S' cada fila es un componente
-- en una de sus modalidades (mod_id, mod_nombre), la en_modalidad_id si llega; sin él, una fila por
-- componente.
CREATE FUNCTION pkg_sga_componente_educativo.prc_list_componente_educativos(
    en_area_formacion_id integer DEFAULT NULL,
    en_unidad_academica_id integer DEFAULT NULL,
    en_nivel_academico_id integer DEFAULT NULL,
    en_componente_tipo_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_modalidades text DEFAULT NULL,
    en_modalidad_id integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_componentes (fila serial, coe_id integer, mod_id integer) ON COMMIT DROP;
    TRUNCATE tmp_componentes;
    INSERT INTO tmp_componentes (coe_id, mod_id)
    SELECT c.coe_id, m.mod_id
    FROM pkg_sga_componente_educativo.fn_componentes() c
    LEFT JOIN tsga_componente_modalidad cmo ON ec_modalidades = 'S' AND cmo.cmo_coe_id = c.coe_id
    LEFT JOIN tsga_modalidad m ON m.mod_id = cmo.cmo_mod_id
    WHERE (coalesce(en_area_formacion_id, 0) = 0 OR c.coe_area_formacion = en_area_formacion_id)
      AND (coalesce(en_unidad_academica_id, 0) = 0 OR c.uop_id = en_unidad_academica_id)
      AND (coalesce(en_nivel_academico_id, 0) = 0 OR c.nac_id = en_nivel_academico_id)
      AND (coalesce(en_componente_tipo_id, 0) = 0 OR c.coe_tipo = en_componente_tipo_id)
      AND (coalesce(ec_codigo, '') = '' OR c.coe_codigo ILIKE '%' || ec_codigo || '%')
      AND (coalesce(ec_nombre, '') = '' OR c.coe_nombre ILIKE '%' || ec_nombre || '%')
      AND (coalesce(en_modalidad_id, 0) = 0 OR m.mod_id = en_modalidad_id)
    ORDER BY c.coe_codigo, m.mod_nombre;
    SELECT count(*) INTO sn_total_registros FROM tmp_componentes;
    OPEN sq_resultados FOR
        SELECT c.*, t.mod_id, m.mod_nombre, '' AS eje_formacion_nombre, 0 AS num_hijos
        FROM tmp_componentes t
        JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = t.coe_id
        LEFT JOIN tsga_modalidad m ON m.mod_id = t.mod_id
        WHERE t.fila BETWEEN coalesce(en_desde, 1) AND coalesce(en_hasta, sn_total_registros)
        ORDER BY t.fila;
END
$$;

-- Componentes reconocidos en programas, por área, unidad, nivel, programa, código y nombre, paginados.
CREATE FUNCTION pkg_sga_componente_educativo.prc_list_coe_reconocimientos(
    en_area_formacion_id integer DEFAULT NULL,
    en_unidad_academica_id integer DEFAULT NULL,
    en_nivel_academico_id integer DEFAULT NULL,
    en_pra_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM tsga_coe_reconocimiento cre
    JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = cre.cre_coe_id
    WHERE (coalesce(en_area_formacion_id, 0) = 0 OR c.coe_area_formacion = en_area_formacion_id)
      AND (coalesce(en_unidad_academica_id, 0) = 0 OR c.uop_id = en_unidad_academica_id)
      AND (coalesce(en_nivel_academico_id, 0) = 0 OR c.nac_id = en_nivel_academico_id)
      AND (coalesce(en_pra_id, 0) = 0 OR cre.cre_pra_id = en_pra_id)
      AND (coalesce(ec_codigo, '') = '' OR c.coe_codigo ILIKE '%' || ec_codigo || '%')
      AND (coalesce(ec_nombre, '') = '' OR c.coe_nombre ILIKE '%' || ec_nombre || '%');
    OPEN sq_resultados FOR
        SELECT c.*, cre.cre_id, cre.cre_pra_id AS pra_id
        FROM tsga_coe_reconocimiento cre
        JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = cre.cre_coe_id
        WHERE (coalesce(en_area_formacion_id, 0) = 0 OR c.coe_area_formacion = en_area_formacion_id)
          AND (coalesce(en_unidad_academica_id, 0) = 0 OR c.uop_id = en_unidad_academica_id)
          AND (coalesce(en_nivel_academico_id, 0) = 0 OR c.nac_id = en_nivel_academico_id)
          AND (coalesce(en_pra_id, 0) = 0 OR cre.cre_pra_id = en_pra_id)
          AND (coalesce(ec_codigo, '') = '' OR c.coe_codigo ILIKE '%' || ec_codigo || '%')
          AND (coalesce(ec_nombre, '') = '' OR c.coe_nombre ILIKE '%' || ec_nombre || '%')
        ORDER BY c.coe_codigo, cre.cre_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Componentes de los sistemas de estudio (del sistema del programa en_pra_id si llega), por área,
-- unidad y nivel, paginados.
CREATE FUNCTION pkg_sga_componente_educativo.prc_list_coe_sistema_estudios(
    en_area_formacion_id integer DEFAULT NULL,
    en_unidad_academica_id integer DEFAULT NULL,
    en_nivel_academico_id integer DEFAULT NULL,
    en_pra_id integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM tsga_coe_sistema_estudio cse
    JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = cse.cse_coe_id
    WHERE (coalesce(en_area_formacion_id, 0) = 0 OR c.coe_area_formacion = en_area_formacion_id)
      AND (coalesce(en_unidad_academica_id, 0) = 0 OR c.uop_id = en_unidad_academica_id)
      AND (coalesce(en_nivel_academico_id, 0) = 0 OR c.nac_id = en_nivel_academico_id)
      AND (coalesce(en_pra_id, 0) = 0
           OR cse.cse_sie_id = (SELECT pra_sie_id FROM tsga_programa_academico WHERE pra_id = en_pra_id));
    OPEN sq_resultados FOR
        SELECT c.*, cse.cse_id, cse.cse_sie_id AS sie_id
        FROM tsga_coe_sistema_estudio cse
        JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = cse.cse_coe_id
        WHERE (coalesce(en_area_formacion_id, 0) = 0 OR c.coe_area_formacion = en_area_formacion_id)
          AND (coalesce(en_unidad_academica_id, 0) = 0 OR c.uop_id = en_unidad_academica_id)
          AND (coalesce(en_nivel_academico_id, 0) = 0 OR c.nac_id = en_nivel_academico_id)
          AND (coalesce(en_pra_id, 0) = 0
               OR cse.cse_sie_id = (SELECT pra_sie_id FROM tsga_programa_academico WHERE pra_id = en_pra_id))
        ORDER BY c.coe_codigo, cse.cse_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Componentes ofertados en el período en_pac_id (0 o nulo = todos), por nivel, modalidad, tipo,
-- código y nombre, paginados.
CREATE FUNCTION pkg_sga_componente_educativo.prc_list_coe_ofertados(
    en_pac_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    en_componente_tipo_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM tsga_oferta_componente ofc
    JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = ofc.ofc_coe_id
    WHERE (coalesce(en_pac_id, 0) = 0 OR ofc.ofc_pac_id = en_pac_id)
      AND (coalesce(en_nac_id, 0) = 0 OR c.nac_id = en_nac_id)
      AND (coalesce(en_mod_id, 0) = 0 OR ofc.ofc_mod_id = en_mod_id)
      AND (coalesce(en_componente_tipo_id, 0) = 0 OR c.coe_tipo = en_componente_tipo_id)
      AND (coalesce(ec_codigo, '') = '' OR c.coe_codigo ILIKE '%' || ec_codigo || '%')
      AND (coalesce(ec_nombre, '') = '' OR c.coe_nombre ILIKE '%' || ec_nombre || '%');
    OPEN sq_resultados FOR
        SELECT c.*, ofc.ofc_id, m.mod_nombre, pac.pac_nombre, oet.oet_nombre,
               org.org_nombre_comercial AS responsable
        FROM tsga_oferta_componente ofc
        JOIN pkg_sga_componente_educativo.fn_componentes() c ON c.coe_id = ofc.ofc_coe_id
        JOIN tsga_modalidad m ON m.mod_id = ofc.ofc_mod_id
        JOIN tsga_periodo_academico pac ON pac.pac_id = ofc.ofc_pac_id
        LEFT JOIN tsga_oferta_etiqueta oet ON oet.oet_id = ofc.ofc_oet_id
        LEFT JOIN tsga_organizacion org ON org.ent_id = ofc.ofc_ent_id
        WHERE (coalesce(en_pac_id, 0) = 0 OR ofc.ofc_pac_id = en_pac_id)
          AND (coalesce(en_nac_id, 0) = 0 OR c.nac_id = en_nac_id)
          AND (coalesce(en_mod_id, 0) = 0 OR ofc.ofc_mod_id = en_mod_id)
          AND (coalesce(en_componente_tipo_id, 0) = 0 OR c.coe_tipo = en_componente_tipo_id)
          AND (coalesce(ec_codigo, '') = '' OR c.coe_codigo ILIKE '%' || ec_codigo || '%')
          AND (coalesce(ec_nombre, '') = '' OR c.coe_nombre ILIKE '%' || ec_nombre || '%')
        ORDER BY c.coe_codigo, ofc.ofc_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;
