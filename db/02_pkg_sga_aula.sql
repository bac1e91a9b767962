-- PKG_SGA_AULA: aulas de un edificio (EdificioAulaDao, AulaDao, ExisteNumeroAulaDao,
-- UtlizadaAulaDao). En los resultados, numero_aula es el número de aulas de su edificio y
-- aul_numero el número de la propia aula.
CREATE SCHEMA pkg_sga_aula;

-- Inserta un aula del edificio en_padre_id; con en_id usa ese id (el que dio SSGA_AULA).
CREATE FUNCTION pkg_sga_aula.prc_ins_aula(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_capacidad integer DEFAULT NULL,
    en_piso integer DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_estado_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_aula (aul_id, aul_edi_id, aul_tipo_id, aul_codigo, aul_nombre, aul_capacidad, aul_piso,
                           aul_numero, aul_estado)
    VALUES (coalesce(en_id, nextval('ssga_aula')), en_padre_id, en_tipo_id, ec_codigo, ec_nombre, en_capacidad,
            en_piso, en_numero, en_estado_id)
    RETURNING aul_id INTO sn_id;
END
$$;

-- Actualiza un aula si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_aula.prc_act_aula(
    en_id integer DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_capacidad integer DEFAULT NULL,
    en_piso integer DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_estado_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_aula
    SET aul_tipo_id = en_tipo_id, aul_codigo = ec_codigo, aul_nombre = ec_nombre, aul_capacidad = en_capacidad,
        aul_piso = en_piso, aul_numero = en_numero, aul_estado = en_estado_id,
        aul_version_registro = aul_version_registro + 1
    WHERE aul_id = en_id
      AND (en_version_registro IS NULL OR aul_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un aula con sus recursos; sn_filas_afectadas 0 = concurrencia, -1 = el aula está en uso.
CREATE FUNCTION pkg_sga_aula.prc_eli_aula(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tsga_aula
                   WHERE aul_id = en_id
                     AND (en_version_registro IS NULL OR aul_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    IF pkg_sga_util.fn_contar_referencias('tsga_aula', en_id, ARRAY['tsga_aula_recurso']) > 0 THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tsga_aula_recurso WHERE are_aul_id = en_id;
    DELETE FROM tsga_aula WHERE aul_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Aulas del edificio en_padre_id (EdificioAulas), o el aula en_id.
CREATE FUNCTION pkg_sga_aula.prc_list_aula(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT aul.aul_id, aul.aul_tipo_id, aul.aul_codigo, aul.aul_nombre, aul.aul_capacidad, aul.aul_piso,
               edi.edi_num_aulas AS numero_aula, aul.aul_numero, aul.aul_estado, aul.aul_version_registro
        FROM tsga_aula aul
        JOIN tsga_edificio edi ON edi.edi_id = aul.aul_edi_id
        WHERE (en_padre_id IS NULL OR aul.aul_edi_id = en_padre_id)
          AND (en_id IS NULL OR aul.aul_id = en_id)
        ORDER BY aul.aul_piso, aul.aul_numero, aul.aul_id;
END
$$;

-- Búsqueda paginada de aulas (EdificioAulaList): filas en_desde..en_hasta y el total. Los ids en 0
-- o nulos no filtran; ec_codigo filtra por igualdad, ec_aul_nombre por contenido, en_aul_capacidad
-- por capacidad mínima; em_recurso_id exige cada tipo de recurso numérico que contenga (los valores
-- no numéricos, como 'S', no filtran).
CREATE FUNCTION pkg_sga_aula.prc_list_aulas(
    en_edi_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_aul_nombre text DEFAULT NULL,
    en_aul_capacidad integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    en_sede_id integer DEFAULT NULL,
    em_recurso_id text[] DEFAULT NULL,
    en_estados_id integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(aul.aul_id ORDER BY cen.cen_nombre, edi.edi_nombre, aul.aul_piso, aul.aul_numero,
                                              aul.aul_id), '{}')
    INTO ids
    FROM tsga_aula aul
    JOIN tsga_edificio edi ON edi.edi_id = aul.aul_edi_id
    JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
    WHERE (coalesce(en_edi_id, 0) = 0 OR aul.aul_edi_id = en_edi_id)
      AND (coalesce(ec_codigo, '') = '' OR upper(aul.aul_codigo) = upper(ec_codigo))
      AND (coalesce(ec_aul_nombre, '') = '' OR aul.aul_nombre ILIKE '%' || ec_aul_nombre || '%')
      AND (coalesce(en_aul_capacidad, 0) = 0 OR aul.aul_capacidad >= en_aul_capacidad)
      AND (coalesce(en_cen_id, 0) = 0 OR edi.edi_cen_id = en_cen_id)
      AND (coalesce(en_sede_id, 0) = 0 OR cen.cen_tipo_sede = en_sede_id)
      AND (coalesce(en_estados_id, 0) = 0 OR aul.aul_estado = en_estados_id)
      AND NOT EXISTS (SELECT 1 FROM unnest(em_recurso_id) AS recurso (tipo)
                      WHERE recurso.tipo ~ '^[0-9]+$'
                        AND NOT EXISTS (SELECT 1 FROM tsga_aula_recurso are
                                        WHERE are.are_aul_id = aul.aul_id
                                          AND are.are_recurso = recurso.tipo::integer));
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT aul.aul_id, aul.aul_codigo, aul.aul_nombre, edi.edi_nombre, aul.aul_capacidad, aul.aul_piso,
               aul.aul_numero, cen.cen_id, cen.cen_nombre, est.itc_nombre, aul.aul_estado
        FROM unnest(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
             WITH ORDINALITY AS pagina (id, fila)
        JOIN tsga_aula aul ON aul.aul_id = pagina.id
        JOIN tsga_edificio edi ON edi.edi_id = aul.aul_edi_id
        JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
        JOIN tadm_item_catalogo est ON est.itc_id = aul.aul_estado
        ORDER BY pagina.fila;
END
$$;

-- Un aula por id (AulaInfo y EdificioAulaInfo); per_nombre es el responsable de su edificio.
CREATE FUNCTION pkg_sga_aula.prc_obt_aula_por_id(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT aul.aul_id, aul.aul_tipo_id, edi.edi_id, edi.edi_nombre, aul.aul_codigo, aul.aul_nombre,
               aul.aul_capacidad, aul.aul_piso, aul.aul_numero, edi.edi_num_aulas AS numero_aula, aul.aul_estado,
               est.itc_nombre, cen.cen_id, cen.cen_nombre,
               concat_ws(' ', per.per_primer_nombre, per.per_primer_apellido) AS per_nombre
        FROM tsga_aula aul
        JOIN tsga_edificio edi ON edi.edi_id = aul.aul_edi_id
        JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
        JOIN tadm_item_catalogo est ON est.itc_id = aul.aul_estado
        LEFT JOIN tsga_persona per ON per.ent_id = edi.edi_ent_id
        WHERE aul.aul_id = en_id;
END
$$;

-- El aula de código ec_codigo (sin distinguir mayúsculas), como EdificioAulaInfo.
CREATE FUNCTION pkg_sga_aula.prc_obt_aula(
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT aul.aul_id, aul.aul_codigo, aul.aul_nombre, edi.edi_nombre, aul.aul_capacidad, aul.aul_piso,
               aul.aul_numero, cen.cen_id, cen.cen_nombre, est.itc_nombre, aul.aul_estado
        FROM tsga_aula aul
        JOIN tsga_edificio edi ON edi.edi_id = aul.aul_edi_id
        JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
        JOIN tadm_item_catalogo est ON est.itc_id = aul.aul_estado
        WHERE upper(aul.aul_codigo) = upper(ec_codigo);
END
$$;

-- Cuántas aulas del edificio en_id tienen el número en_num_aula.
CREATE FUNCTION pkg_sga_aula.prc_vrf_ext_numero_aula(
    en_id integer DEFAULT NULL,
    en_num_aula integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM tsga_aula
    WHERE aul_edi_id = en_id AND aul_numero = en_num_aula;
END
$$;

-- Cuántas filas de otras tablas usan el aula en_aul_id (sus propios recursos no cuentan).
CREATE FUNCTION pkg_sga_aula.prc_obt_aula_utilizada(
    en_aul_id integer DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE plpgsql AS $$
BEGIN
    sn_cantidad := pkg_sga_util.fn_contar_referencias('tsga_aula', en_aul_id, ARRAY['tsga_aula_recurso']);
END
$$;
