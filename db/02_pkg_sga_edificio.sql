-- PKG_SGA_EDIFICIO: edificios (EdificioDao, ExisteNumeroEdificioEnLaSedeDao,
-- ExisteNombreEdificioSedeDao, UtilizadoEdificioDao).
CREATE SCHEMA pkg_sga_edificio;

-- Inserta un edificio; con en_id usa ese id (el que dio SSGA_EDIFICIO), si no toma uno nuevo.
CREATE FUNCTION pkg_sga_edificio.prc_ins_edificio(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_num_pisos integer DEFAULT NULL,
    en_num_aulas integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_edificio (edi_id, edi_codigo, edi_nombre, edi_cen_id, edi_numero, edi_num_pisos,
                               edi_num_aulas, edi_ent_id)
    VALUES (coalesce(en_id, nextval('ssga_edificio')), ec_codigo, ec_nombre, en_cen_id, en_numero,
            en_num_pisos, en_num_aulas, nullif(en_ent_id, 0))
    RETURNING edi_id INTO sn_id;
END
$$;

-- Actualiza un edificio si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_edificio.prc_act_edificio(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_num_pisos integer DEFAULT NULL,
    en_num_aulas integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_edificio
    SET edi_codigo = ec_codigo, edi_nombre = ec_nombre, edi_cen_id = en_cen_id, edi_numero = en_numero,
        edi_num_pisos = en_num_pisos, edi_num_aulas = en_num_aulas, edi_ent_id = nullif(en_ent_id, 0),
        edi_version_registro = edi_version_registro + 1
    WHERE edi_id = en_id
      AND (en_version_registro IS NULL OR edi_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un edificio con sus aulas y recursos; sn_filas_afectadas 0 = concurrencia,
-- -1 = alguna de sus aulas (o el edificio) está en uso.
CREATE FUNCTION pkg_sga_edificio.prc_eli_edificio(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
DECLARE
    cantidad integer;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tsga_edificio
                   WHERE edi_id = en_id
                     AND (en_version_registro IS NULL OR edi_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    SELECT p.sn_cantidad INTO cantidad FROM pkg_sga_edificio.prc_obt_edificio_utilizado(en_edi_id => en_id) p;
    IF cantidad > 0 THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tsga_aula_recurso
    WHERE are_aul_id IN (SELECT aul_id FROM tsga_aula WHERE aul_edi_id = en_id);
    DELETE FROM tsga_aula WHERE aul_edi_id = en_id;
    DELETE FROM tsga_edificio WHERE edi_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Un edificio por id (en_id), o los edificios de una sede (en_cen_id; 0 o nulo = todas) cuyo
-- nombre contiene ec_nombre (EdificioLookup).
CREATE FUNCTION pkg_sga_edificio.prc_obt_edificio(
    en_id integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT edi.edi_id, edi.edi_codigo, edi.edi_nombre, cen.cen_tipo_sede, sed.itc_nombre AS tipo_sede,
               cen.cen_id, cen.cen_nombre, edi.edi_numero, edi.edi_num_pisos, edi.edi_num_aulas,
               concat_ws(' ', per.per_primer_nombre, per.per_primer_apellido) AS per_nombre,
               coalesce(edi.edi_ent_id, 0) AS ent_id, edi.edi_version_registro
        FROM tsga_edificio edi
        JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
        JOIN tadm_item_catalogo sed ON sed.itc_id = cen.cen_tipo_sede
        LEFT JOIN tsga_persona per ON per.ent_id = edi.edi_ent_id
        WHERE (en_id IS NULL OR edi.edi_id = en_id)
          AND (coalesce(en_cen_id, 0) = 0 OR edi.edi_cen_id = en_cen_id)
          AND (coalesce(ec_nombre, '') = '' OR edi.edi_nombre ILIKE '%' || ec_nombre || '%')
        ORDER BY edi.edi_nombre, edi.edi_id;
END
$$;

-- Búsqueda paginada de edificios (EdificioList): filas en_desde..en_hasta y el total.
-- en_tipo_sede, en_cen_id y en_numero en 0 o nulos no filtran; ec_nombre filtra por contenido.
CREATE FUNCTION pkg_sga_edificio.prc_list_edificio(
    ec_nombre text DEFAULT NULL,
    en_tipo_sede integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    en_numero integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(edi.edi_id ORDER BY cen.cen_nombre, edi.edi_numero, edi.edi_id), '{}')
    INTO ids
    FROM tsga_edificio edi
    JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
    WHERE (coalesce(ec_nombre, '') = '' OR edi.edi_nombre ILIKE '%' || ec_nombre || '%')
      AND (coalesce(en_tipo_sede, 0) = 0 OR cen.cen_tipo_sede = en_tipo_sede)
      AND (coalesce(en_cen_id, 0) = 0 OR edi.edi_cen_id = en_cen_id)
      AND (coalesce(en_numero, 0) = 0 OR edi.edi_numero = en_numero);
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT edi.edi_id, edi.edi_nombre, cen.cen_id, edi.edi_numero, edi.edi_num_aulas, edi.edi_num_pisos,
               concat_ws(' ', per.per_primer_nombre, per.per_primer_apellido) AS per_nombre,
               coalesce(edi.edi_ent_id, 0) AS ent_id, cen.cen_nombre
        FROM unnest(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
             WITH ORDINALITY AS pagina (id, fila)
        JOIN tsga_edificio edi ON edi.edi_id = pagina.id
        JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
        LEFT JOIN tsga_persona per ON per.ent_id = edi.edi_ent_id
        ORDER BY pagina.fila;
END
$$;

-- Cuántos otros edificios de la sede en_cen_id tienen el número en_edi_numero (en_edi_id es el
-- edificio en edición, nulo si es nuevo).
CREATE FUNCTION pkg_sga_edificio.prc_vrf_ext_num_edif_sede(
    en_edi_id integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    en_edi_numero integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM tsga_edificio
    WHERE edi_cen_id = en_cen_id AND edi_numero = en_edi_numero
      AND edi_id <> coalesce(en_edi_id, 0);
END
$$;

-- Cuántos otros edificios de la sede en_cen_id se llaman en_edi_nombre (sin distinguir mayúsculas
-- ni espacios a los lados).
CREATE FUNCTION pkg_sga_edificio.prc_vrf_ext_nom_edif_sede(
    en_edi_id integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    en_edi_nombre text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM tsga_edificio
    WHERE edi_cen_id = en_cen_id AND upper(trim(edi_nombre)) = upper(trim(en_edi_nombre))
      AND edi_id <> coalesce(en_edi_id, 0);
END
$$;

-- Cuántas filas de otras tablas usan el edificio en_edi_id o alguna de sus aulas (sus propias
-- aulas y recursos no cuentan).
CREATE FUNCTION pkg_sga_edificio.prc_obt_edificio_utilizado(
    en_edi_id integer DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT pkg_sga_util.fn_contar_referencias('tsga_edificio', en_edi_id, ARRAY['tsga_aula'])
           + coalesce(sum(pkg_sga_util.fn_contar_referencias('tsga_aula', aul_id, ARRAY['tsga_aula_recurso'])), 0)
    INTO sn_cantidad
    FROM tsga_aula
    WHERE aul_edi_id = en_edi_id;
END
$$;
