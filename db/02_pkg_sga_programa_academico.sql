-- PKG_SGA_PROGRAMA_ACADEMICO: programas académicos (ProgramaAcademicoDao y las consultas de
-- programas de Nucleo.DalAdo; Infrastructure.RuleConverters lee pra_id y pra_nombre de PRC_OBT_TODOS_PROG_ACAD).
CREATE SCHEMA pkg_sga_programa_academico;

-- Todos los programas académicos (convertidores de reglas).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_todos_prog_acad(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pra_id, pra_nombre, pra_codigo, pra_guid
        FROM tsga_programa_academico
        ORDER BY pra_nombre;
END
$$;

-- Uso interno: los programas con sus nombres relacionados, como los leen las consultas de abajo.
-- con_estructura 'S' = el programa tiene estructura curricular; ofertado_en = períodos en que se
-- oferta alguna de sus variaciones.
CREATE FUNCTION pkg_sga_programa_academico.fn_programas()
RETURNS TABLE (pra_id integer, pra_codigo text, pra_nombre text, pra_titulo text, uop_id integer, uop_nombre text,
               uop_guid text, sie_id integer, sie_codigo text, sie_nombre text, sie_guid text, fap_id integer,
               fap_codigo text, fap_nombre text, mod_id integer, mod_nombre text, mod_guid text, nac_id integer,
               nac_nombre text, nac_guid text, pra_fecha_aprobacion date, pra_fecha_caducidad date,
               pra_fecha_ini_activ date, pra_periodo_pra_acad integer, pra_periodo text, pra_periodo_guid text,
               pra_tot_uni_apr integer, pra_perfil text, pra_competencias text, pra_responsable integer,
               ent_nombre text, ent_guid text, pra_por_min_asistencia numeric, pra_por_min_cuantitativa numeric,
               pra_numero_periodo integer, pra_guid text, pra_version_registro integer, area_formacion integer,
               area_formacion_nombre text, pra_vigente text, pra_estado integer, pra_reconocimiento text,
               con_estructura text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT pra.pra_id, pra.pra_codigo, pra.pra_nombre, pra.pra_titulo, uop.uop_id, uop.uop_nombre, uop.uop_guid,
               sie.sie_id, sie.sie_codigo, sie.sie_nombre, sie.sie_guid, fap.fap_id, fap.fap_codigo, fap.fap_nombre,
               moda.mod_id, moda.mod_nombre, moda.mod_guid, nac.nac_id, nac.nac_nombre, nac.nac_guid,
               pra.pra_fecha_aprobacion, pra.pra_fecha_caducidad, pra.pra_fecha_ini_activ,
               coalesce(pra.pra_periodo_pra_acad, 0), per.itc_nombre, per.itc_guid, coalesce(pra.pra_tot_uni_apr, 0),
               pra.pra_perfil, pra.pra_competencias, coalesce(pra.pra_responsable, 0), org.org_nombre_comercial,
               org.org_guid, pra.pra_por_min_asistencia, pra.pra_por_min_cuantitativa, pra.pra_numero_periodo,
               pra.pra_guid, pra.pra_version_registro, uop.uop_area_formacion, are.itc_nombre, pra.pra_vigente,
               pra.pra_estado, pra.pra_reconocimiento,
               CASE WHEN ecu.ecu_id IS NULL THEN 'N' ELSE 'S' END
        FROM tsga_programa_academico pra
        JOIN tsga_unidad_operativa uop ON uop.uop_id = pra.pra_uop_id
        JOIN tsga_sistema_estudio sie ON sie.sie_id = pra.pra_sie_id
        JOIN tsga_forma_aprobacion fap ON fap.fap_id = sie.sie_fap_id
        JOIN tsga_modalidad moda ON moda.mod_id = pra.pra_mod_id
        JOIN tsga_nivel_academico nac ON nac.nac_id = pra.pra_nac_id
        LEFT JOIN tadm_item_catalogo per ON per.itc_id = pra.pra_periodo_pra_acad
        LEFT JOIN tadm_item_catalogo are ON are.itc_id = uop.uop_area_formacion
        LEFT JOIN tsga_organizacion org ON org.ent_id = pra.pra_responsable
        LEFT JOIN tsga_estructura_curricular ecu ON ecu.ecu_pra_id = pra.pra_id;
END
$$;

-- Uso interno: las variaciones de programas ofertadas por período y centro.
CREATE FUNCTION pkg_sga_programa_academico.fn_ofertas()
RETURNS TABLE (ofv_id integer, pac_id integer, pac_guid text, oet_id integer, ofv_version_registro integer,
               ecv_id integer, ecv_nombre text, ecv_guid text, cee_guid text, cen_id integer, cen_nombre text,
               cen_guid text, pra_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT ofv.ofv_id, pac.pac_id, pac.pac_guid, coalesce(ofv.ofv_oet_id, 0), ofv.ofv_version_registro,
               ecv.ecv_id, ecv.ecv_nombre, ecv.ecv_guid, cee.cee_guid, cen.cen_id, cen.cen_nombre, cen.cen_guid,
               ecu.ecu_pra_id
        FROM tsga_oferta_variacion ofv
        JOIN tsga_periodo_academico pac ON pac.pac_id = ofv.ofv_pac_id
        JOIN tsga_ecu_variacion ecv ON ecv.ecv_id = ofv.ofv_ecv_id
        JOIN tsga_estructura_curricular ecu ON ecu.ecu_id = ecv.ecv_ecu_id
        JOIN tsga_centro_stu_ejecucion cee ON cee.cee_id = ofv.ofv_cee_id
        JOIN tsga_centro_universitario cen ON cen.cen_id = cee.cee_cen_id;
END
$$;

-- Inserta un programa; con en_id usa ese id, si no toma uno nuevo. ec_vigente es 'S' o 'N'.
CREATE FUNCTION pkg_sga_programa_academico.prc_ins_programa_academico(
    en_id integer DEFAULT NULL,
    ec_pra_codigo text DEFAULT NULL,
    ec_pra_nombre text DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_sie_id integer DEFAULT NULL,
    ef_pra_fecha_aprobacion timestamp DEFAULT NULL,
    ef_pra_fecha_caducidad timestamp DEFAULT NULL,
    ef_pra_fecha_ini_activ timestamp DEFAULT NULL,
    ec_pra_titulo text DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    en_pra_periodo_pra_acad integer DEFAULT NULL,
    en_pra_tot_uni_apr integer DEFAULT NULL,
    ec_pra_perfil text DEFAULT NULL,
    ec_pra_competencias text DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_tsg_ent_id integer DEFAULT NULL,
    en_pra_por_min_asistencia numeric DEFAULT NULL,
    en_pra_por_min_cuantitativa numeric DEFAULT NULL,
    en_pra_numero_periodo integer DEFAULT NULL,
    ec_vigente text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_programa_academico (pra_id, pra_codigo, pra_nombre, pra_titulo, pra_uop_id, pra_sie_id, pra_mod_id,
                                         pra_nac_id, pra_fecha_aprobacion, pra_fecha_caducidad, pra_fecha_ini_activ,
                                         pra_periodo_pra_acad, pra_tot_uni_apr, pra_perfil, pra_competencias,
                                         pra_responsable, pra_por_min_asistencia, pra_por_min_cuantitativa,
                                         pra_numero_periodo, pra_vigente)
    VALUES (coalesce(en_id, nextval('ssga_programa_academico')), ec_pra_codigo, ec_pra_nombre, ec_pra_titulo,
            en_uop_id, en_sie_id, en_mod_id, en_nac_id, ef_pra_fecha_aprobacion, ef_pra_fecha_caducidad,
            ef_pra_fecha_ini_activ, nullif(en_pra_periodo_pra_acad, 0), en_pra_tot_uni_apr, ec_pra_perfil,
            ec_pra_competencias, en_tsg_ent_id, coalesce(en_pra_por_min_asistencia, 0),
            coalesce(en_pra_por_min_cuantitativa, 0), en_pra_numero_periodo, coalesce(ec_vigente, 'S'))
    RETURNING pra_id INTO sn_id;
END
$$;

-- Actualiza un programa si su versión es en_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_sga_programa_academico.prc_act_programa_academico(
    en_id integer DEFAULT NULL,
    ec_pra_codigo text DEFAULT NULL,
    ec_pra_nombre text DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_sie_id integer DEFAULT NULL,
    ef_pra_fecha_aprobacion timestamp DEFAULT NULL,
    ef_pra_fecha_caducidad timestamp DEFAULT NULL,
    ef_pra_fecha_ini_activ timestamp DEFAULT NULL,
    ec_pra_titulo text DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    en_pra_periodo_pra_acad integer DEFAULT NULL,
    en_pra_tot_uni_apr integer DEFAULT NULL,
    ec_pra_perfil text DEFAULT NULL,
    ec_pra_competencias text DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_tsg_ent_id integer DEFAULT NULL,
    en_pra_por_min_asistencia numeric DEFAULT NULL,
    en_pra_por_min_cuantitativa numeric DEFAULT NULL,
    en_pra_numero_periodo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_programa_academico
    SET pra_codigo = ec_pra_codigo, pra_nombre = ec_pra_nombre, pra_titulo = ec_pra_titulo, pra_uop_id = en_uop_id,
        pra_sie_id = en_sie_id, pra_mod_id = en_mod_id, pra_nac_id = en_nac_id,
        pra_fecha_aprobacion = ef_pra_fecha_aprobacion, pra_fecha_caducidad = ef_pra_fecha_caducidad,
        pra_fecha_ini_activ = ef_pra_fecha_ini_activ, pra_periodo_pra_acad = nullif(en_pra_periodo_pra_acad, 0),
        pra_tot_uni_apr = en_pra_tot_uni_apr, pra_perfil = ec_pra_perfil, pra_competencias = ec_pra_competencias,
        pra_responsable = en_tsg_ent_id, pra_por_min_asistencia = coalesce(en_pra_por_min_asistencia, 0),
        pra_por_min_cuantitativa = coalesce(en_pra_por_min_cuantitativa, 0),
        pra_numero_periodo = en_pra_numero_periodo, pra_version_registro = pra_version_registro + 1
    WHERE pra_id = en_id
      AND (en_version_registro IS NULL OR pra_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un programa con sus centros, requisitos y resoluciones; sn_filas_afectadas 0 =
-- concurrencia, -1 = el programa está en uso.
CREATE FUNCTION pkg_sga_programa_academico.prc_eli_programa_academico(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tsga_programa_academico
                   WHERE pra_id = en_id
                     AND (en_version_registro IS NULL OR pra_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    IF (SELECT p.sn_resultado FROM pkg_sga_programa_academico.prc_pra_verificar_usado(en_pra_id => en_id) p) > 0 THEN
        sn_filas_afectadas := -1;
        RETURN;
    END IF;
    DELETE FROM tsga_centro_stu_ejecucion WHERE cee_pra_id = en_id;
    DELETE FROM tsga_requi_progra_academico WHERE par_pra_id = en_id;
    DELETE FROM tsga_resolucion WHERE res_pra_id = en_id;
    DELETE FROM tsga_programa_academico WHERE pra_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Cuántas filas de otras tablas usan el programa en_pra_id (sus centros, requisitos y
-- resoluciones no cuentan, salvo los centros en que ya se oferta).
CREATE FUNCTION pkg_sga_programa_academico.prc_pra_verificar_usado(
    en_pra_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT pkg_sga_util.fn_contar_referencias('tsga_programa_academico', en_pra_id,
               ARRAY['tsga_centro_stu_ejecucion', 'tsga_requi_progra_academico', 'tsga_resolucion'])
           + (SELECT count(*) FROM tsga_oferta_variacion ofv
              JOIN tsga_centro_stu_ejecucion cee ON cee.cee_id = ofv.ofv_cee_id
              WHERE cee.cee_pra_id = en_pra_id)
    INTO sn_resultado;
END
$$;

-- Un programa por id, para editarlo (ProgramaAcademico).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_programa_academico(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_programa_academico.fn_programas() p WHERE p.pra_id = en_id;
END
$$;

-- Un programa por id o por guid (ProgramaAcademicoInfo, ProgramaAcademicoReconocimientoList).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_programa_info(
    en_id integer DEFAULT NULL,
    en_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_programa_academico.fn_programas() p
        WHERE (en_id IS NULL OR p.pra_id = en_id) AND (en_guid IS NULL OR p.pra_guid = upper(en_guid))
          AND (en_id IS NOT NULL OR en_guid IS NOT NULL);
END
$$;

-- Búsqueda paginada de programas (ProgramaAcademicoList): filas en_desde..en_hasta y el total.
-- Los ids en 0 o nulos no filtran; código y nombre filtran por contenido; en_estado es un ítem
-- de ESTADOSPROGACAD; ec_estructura 'S' deja solo los programas sin estructura curricular; a lo
-- más en_maxdato filas cuentan. sn_excepcion 0 = sin error.
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_programa_academicos_pg(
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    en_estado text DEFAULT NULL,
    ec_estructura text DEFAULT NULL,
    en_maxdato integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_excepcion integer,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[];
BEGIN
    SELECT coalesce(array_agg(p.pra_id ORDER BY p.pra_nombre, p.pra_id), '{}')
    INTO ids
    FROM (SELECT * FROM pkg_sga_programa_academico.fn_programas() q
          WHERE (coalesce(ec_codigo, '') = '' OR q.pra_codigo ILIKE '%' || ec_codigo || '%')
            AND (coalesce(ec_nombre, '') = '' OR q.pra_nombre ILIKE '%' || ec_nombre || '%')
            AND (coalesce(en_nac_id, 0) = 0 OR q.nac_id = en_nac_id)
            AND (coalesce(en_uop_id, 0) = 0 OR q.uop_id = en_uop_id)
            AND (coalesce(en_mod_id, 0) = 0 OR q.mod_id = en_mod_id)
            AND (coalesce(en_estado, '') IN ('', '0') OR q.pra_estado::text = en_estado)
            AND (coalesce(ec_estructura, 'N') <> 'S' OR q.con_estructura = 'N')
          ORDER BY q.pra_nombre, q.pra_id
          LIMIT en_maxdato) p;
    sn_excepcion := 0;
    sn_total_registros := cardinality(ids);
    OPEN sq_resultados FOR
        SELECT p.* FROM unnest(ids[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
                        WITH ORDINALITY AS pagina (id, fila)
        JOIN pkg_sga_programa_academico.fn_programas() p ON p.pra_id = pagina.id
        ORDER BY pagina.fila;
END
$$;

-- Programas de un nivel y una modalidad (ProgramaAcademicoCriteria: en_nivel_academico_id,
-- en_modalidad_id) o de niveles, sistema y modalidades (ProgramaAcademicoModNacSieCriteria:
-- en_nac_id, en_sie_id, en_mod_id). Los valores en 0 o nulos no filtran.
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_programa_academicos(
    en_nivel_academico_id integer DEFAULT NULL,
    en_modalidad_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_sie_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_programa_academico.fn_programas() p
        WHERE coalesce(nullif(en_nivel_academico_id, 0), nullif(en_nac_id, 0), p.nac_id) = p.nac_id
          AND coalesce(nullif(en_modalidad_id, 0), nullif(en_mod_id, 0), p.mod_id) = p.mod_id
          AND coalesce(nullif(en_sie_id, 0), p.sie_id) = p.sie_id
        ORDER BY p.pra_nombre;
END
$$;

-- Todos los programas; paginados cuando llegan en_desde y en_hasta (ProgramaAcademicoTodosCriteria).
CREATE FUNCTION pkg_sga_programa_academico.prc_list_programa_academicos(
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros FROM tsga_programa_academico;
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_programa_academico.fn_programas() p
        ORDER BY p.pra_nombre, p.pra_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Cuántos programas con estructura curricular cumplen los criterios (ProgramaAcademicoConEstructuraCmd).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_programa_acad_estruc(
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM pkg_sga_programa_academico.fn_programas() p
    WHERE p.con_estructura = 'S'
      AND (coalesce(ec_codigo, '') = '' OR p.pra_codigo ILIKE '%' || ec_codigo || '%')
      AND (coalesce(ec_nombre, '') = '' OR p.pra_nombre ILIKE '%' || ec_nombre || '%')
      AND (coalesce(en_uop_id, 0) = 0 OR p.uop_id = en_uop_id)
      AND (coalesce(en_nac_id, 0) = 0 OR p.nac_id = en_nac_id)
      AND (coalesce(en_mod_id, 0) = 0 OR p.mod_id = en_mod_id);
END
$$;

-- Programas ofertados en el período en_pac_id con la etiqueta en_oet_id (0 o nula = todas).
CREATE FUNCTION pkg_sga_programa_academico.prc_pra_ofer_per_etiqueta(
    en_pac_id integer DEFAULT NULL,
    en_oet_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT DISTINCT p.pra_id, p.pra_codigo, p.pra_nombre, o.oet_id
        FROM pkg_sga_programa_academico.fn_ofertas() o
        JOIN tsga_programa_academico p ON p.pra_id = o.pra_id
        WHERE o.pac_id = en_pac_id AND (coalesce(en_oet_id, 0) = 0 OR o.oet_id = en_oet_id)
        ORDER BY p.pra_nombre;
END
$$;

-- Programas ofertados en el período en_pac_id (ProgramaAcademicoVigenteCriteria).
CREATE FUNCTION pkg_sga_programa_academico.prc_pra_ofer_per_etiqueta1(
    en_pac_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT pkg_sga_programa_academico.prc_pra_ofer_per_etiqueta(en_pac_id);
$$;

-- Uso interno: los programas ofertados (una fila por programa y período) con los datos que leen
-- las consultas de programas ofertados.
CREATE FUNCTION pkg_sga_programa_academico.fn_programas_ofertados()
RETURNS TABLE (pra_id integer, pra_codigo text, pra_nombre text, pra_titulo text, uop_id integer, uop_nombre text,
               uop_guid text, sie_id integer, sie_codigo text, sie_nombre text, sie_guid text, mod_id integer,
               mod_nombre text, mod_guid text, nac_id integer, nac_nombre text, nac_guid text, pra_periodo text,
               pra_periodo_guid text, pra_numero_periodo integer, pra_guid text, pra_version_registro integer,
               area_formacion integer, area_formacion_nombre text, pac_id integer, pac_guid text,
               ofv_version_registro integer, ecv_id integer, ecv_nombre text, ecv_guid text, pra_ecv_nombre text,
               cee_guid text, cen_id integer, cen_nombre text, cen_guid text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
        SELECT DISTINCT ON (p.pra_id, o.pac_id)
               p.pra_id, p.pra_codigo, p.pra_nombre, p.pra_titulo, p.uop_id, p.uop_nombre, p.uop_guid, p.sie_id,
               p.sie_codigo, p.sie_nombre, p.sie_guid, p.mod_id, p.mod_nombre, p.mod_guid, p.nac_id, p.nac_nombre,
               p.nac_guid, p.pra_periodo, p.pra_periodo_guid, p.pra_numero_periodo, p.pra_guid,
               p.pra_version_registro, p.area_formacion, p.area_formacion_nombre, o.pac_id, o.pac_guid,
               o.ofv_version_registro, o.ecv_id, o.ecv_nombre, o.ecv_guid, p.pra_nombre || ' - ' || o.ecv_nombre,
               o.cee_guid, o.cen_id, o.cen_nombre, o.cen_guid
        FROM pkg_sga_programa_academico.fn_ofertas() o
        JOIN pkg_sga_programa_academico.fn_programas() p ON p.pra_id = o.pra_id
        ORDER BY p.pra_id, o.pac_id, o.ofv_id;
END
$$;

-- Programas ofertados en los períodos vigentes (ProgramaAcademicoOfertadoLookup).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_prograofertados_lookup(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT o.* FROM pkg_sga_programa_academico.fn_programas_ofertados() o
        JOIN tsga_periodo_academico pac ON pac.pac_id = o.pac_id
        WHERE pac.pac_vigente = 'S'
        ORDER BY o.pra_nombre;
END
$$;

-- Programas ofertados en el período ec_pac_id (id; nulo = los vigentes), por nivel, unidad,
-- modalidad, nombre y código, paginados; o uno por id o código (ProgramaAcademicoOfertadoIdCodCriteria).
CREATE FUNCTION pkg_sga_programa_academico.prc_list_progracadofer(
    en_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_pac_id integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    filas integer[];
BEGIN
    SELECT coalesce(array_agg(o.pra_id ORDER BY o.pra_nombre, o.pra_id), '{}') INTO filas
    FROM pkg_sga_programa_academico.fn_programas_ofertados() o
    JOIN tsga_periodo_academico pac ON pac.pac_id = o.pac_id
    WHERE (CASE WHEN coalesce(ec_pac_id, 0) = 0 THEN pac.pac_vigente = 'S' ELSE o.pac_id = ec_pac_id END)
      AND (coalesce(en_id, 0) = 0 OR o.pra_id = en_id)
      AND (coalesce(en_nac_id, 0) = 0 OR o.nac_id = en_nac_id)
      AND (coalesce(en_uop_id, 0) = 0 OR o.uop_id = en_uop_id)
      AND (coalesce(en_mod_id, 0) = 0 OR o.mod_id = en_mod_id)
      AND (coalesce(ec_nombre, '') = '' OR o.pra_nombre ILIKE '%' || ec_nombre || '%')
      AND (coalesce(ec_codigo, '') = '' OR o.pra_codigo ILIKE ec_codigo);
    sn_total_registros := cardinality(filas);
    OPEN sq_resultados FOR
        SELECT DISTINCT ON (pagina.fila) o.*
        FROM unnest(filas[coalesce(en_desde, 1):coalesce(en_hasta, sn_total_registros)])
             WITH ORDINALITY AS pagina (id, fila)
        JOIN pkg_sga_programa_academico.fn_programas_ofertados() o ON o.pra_id = pagina.id
        JOIN tsga_periodo_academico pac ON pac.pac_id = o.pac_id
        WHERE CASE WHEN coalesce(ec_pac_id, 0) = 0 THEN pac.pac_vigente = 'S' ELSE o.pac_id = ec_pac_id END
        ORDER BY pagina.fila;
END
$$;

-- Programas ofertados en un período, por id o por guid del período.
CREATE FUNCTION pkg_sga_programa_academico.prc_list_prg_aca_ofer_periodo(
    en_pac_id integer DEFAULT NULL,
    ec_pac_guid text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT o.* FROM pkg_sga_programa_academico.fn_programas_ofertados() o
        WHERE o.pac_id = en_pac_id OR o.pac_guid = upper(ec_pac_guid)
        ORDER BY o.pra_nombre;
END
$$;

-- Variaciones de programas ofertadas para la matrícula en línea, con filtros (0 o nulos no
-- filtran; en_pac_id nulo = períodos vigentes), paginadas.
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_pra_ofer_mat_online(
    ec_pra_codigo text DEFAULT NULL,
    ec_pra_nombre text DEFAULT NULL,
    ec_mod_nombre text DEFAULT NULL,
    en_pra_id integer DEFAULT NULL,
    en_cen_id integer DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    en_pac_id integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM pkg_sga_programa_academico.fn_programas_ofertados() o
    JOIN tsga_periodo_academico pac ON pac.pac_id = o.pac_id
    WHERE (CASE WHEN coalesce(en_pac_id, 0) = 0 THEN pac.pac_vigente = 'S' ELSE o.pac_id = en_pac_id END)
      AND (coalesce(ec_pra_codigo, '') = '' OR o.pra_codigo ILIKE '%' || ec_pra_codigo || '%')
      AND (coalesce(ec_pra_nombre, '') = '' OR o.pra_nombre ILIKE '%' || ec_pra_nombre || '%')
      AND (coalesce(ec_mod_nombre, '') = '' OR o.mod_nombre ILIKE '%' || ec_mod_nombre || '%')
      AND (coalesce(en_pra_id, 0) = 0 OR o.pra_id = en_pra_id)
      AND (coalesce(en_cen_id, 0) = 0 OR o.cen_id = en_cen_id)
      AND (coalesce(en_uop_id, 0) = 0 OR o.uop_id = en_uop_id)
      AND (coalesce(en_nac_id, 0) = 0 OR o.nac_id = en_nac_id)
      AND (coalesce(en_mod_id, 0) = 0 OR o.mod_id = en_mod_id);
    OPEN sq_resultados FOR
        SELECT o.* FROM pkg_sga_programa_academico.fn_programas_ofertados() o
        JOIN tsga_periodo_academico pac ON pac.pac_id = o.pac_id
        WHERE (CASE WHEN coalesce(en_pac_id, 0) = 0 THEN pac.pac_vigente = 'S' ELSE o.pac_id = en_pac_id END)
          AND (coalesce(ec_pra_codigo, '') = '' OR o.pra_codigo ILIKE '%' || ec_pra_codigo || '%')
          AND (coalesce(ec_pra_nombre, '') = '' OR o.pra_nombre ILIKE '%' || ec_pra_nombre || '%')
          AND (coalesce(ec_mod_nombre, '') = '' OR o.mod_nombre ILIKE '%' || ec_mod_nombre || '%')
          AND (coalesce(en_pra_id, 0) = 0 OR o.pra_id = en_pra_id)
          AND (coalesce(en_cen_id, 0) = 0 OR o.cen_id = en_cen_id)
          AND (coalesce(en_uop_id, 0) = 0 OR o.uop_id = en_uop_id)
          AND (coalesce(en_nac_id, 0) = 0 OR o.nac_id = en_nac_id)
          AND (coalesce(en_mod_id, 0) = 0 OR o.mod_id = en_mod_id)
        ORDER BY o.pra_nombre, o.pra_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Un programa ofertado en el período en_pac_id (nulo = vigentes), por id o código exacto
-- (wccBuscadorProgramaAcademicoOfertadoBasico).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_progracadofer(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    en_pac_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT DISTINCT ON (o.pra_id) o.*
        FROM pkg_sga_programa_academico.fn_programas_ofertados() o
        JOIN tsga_periodo_academico pac ON pac.pac_id = o.pac_id
        WHERE (CASE WHEN coalesce(en_pac_id, 0) = 0 THEN pac.pac_vigente = 'S' ELSE o.pac_id = en_pac_id END)
          AND (coalesce(en_id, 0) = 0 OR o.pra_id = en_id)
          AND (coalesce(ec_codigo, '') = '' OR upper(o.pra_codigo) = upper(ec_codigo))
          AND (coalesce(en_id, 0) <> 0 OR coalesce(ec_codigo, '') <> '');
END
$$;

-- Un programa por id o código exacto (wccBuscadorProgramaAcademicoBasico).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_prg_academicos(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_programa_academico.fn_programas() p
        WHERE (coalesce(en_id, 0) = 0 OR p.pra_id = en_id)
          AND (coalesce(ec_codigo, '') = '' OR upper(p.pra_codigo) = upper(ec_codigo))
          AND (coalesce(en_id, 0) <> 0 OR coalesce(ec_codigo, '') <> '');
END
$$;

-- Programas reconocidos, por nivel, unidad, modalidad, nombre y código, paginados; o uno por id
-- o código exacto (ProgramaAcademicoReconocimientoIdCodCriteria).
CREATE FUNCTION pkg_sga_programa_academico.prc_list_progracadrecon(
    en_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM pkg_sga_programa_academico.fn_programas() p
    WHERE p.pra_reconocimiento = 'S'
      AND (coalesce(en_id, 0) = 0 OR p.pra_id = en_id)
      AND (coalesce(en_nac_id, 0) = 0 OR p.nac_id = en_nac_id)
      AND (coalesce(en_uop_id, 0) = 0 OR p.uop_id = en_uop_id)
      AND (coalesce(en_mod_id, 0) = 0 OR p.mod_id = en_mod_id)
      AND (coalesce(ec_nombre, '') = '' OR p.pra_nombre ILIKE '%' || ec_nombre || '%')
      AND (coalesce(ec_codigo, '') = '' OR p.pra_codigo ILIKE ec_codigo);
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_programa_academico.fn_programas() p
        WHERE p.pra_reconocimiento = 'S'
          AND (coalesce(en_id, 0) = 0 OR p.pra_id = en_id)
          AND (coalesce(en_nac_id, 0) = 0 OR p.nac_id = en_nac_id)
          AND (coalesce(en_uop_id, 0) = 0 OR p.uop_id = en_uop_id)
          AND (coalesce(en_mod_id, 0) = 0 OR p.mod_id = en_mod_id)
          AND (coalesce(ec_nombre, '') = '' OR p.pra_nombre ILIKE '%' || ec_nombre || '%')
          AND (coalesce(ec_codigo, '') = '' OR p.pra_codigo ILIKE ec_codigo)
        ORDER BY p.pra_nombre, p.pra_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Programas de una unidad académica (ProgramaAcademicoUnidadAcademicaLookup).
CREATE FUNCTION pkg_sga_programa_academico.prc_list_pra_x_uop(
    en_uop_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pra_id, pra_nombre, pra_codigo FROM tsga_programa_academico
        WHERE coalesce(en_uop_id, 0) = 0 OR pra_uop_id = en_uop_id
        ORDER BY pra_nombre;
END
$$;

-- Programas cuya unidad tiene el área de formación en_area_formacion_id (ProgramaAcademicoAreaFormacionLookup).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_pro_academ_area_forma(
    en_area_formacion_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT p.pra_id, p.pra_nombre FROM pkg_sga_programa_academico.fn_programas() p
        WHERE p.area_formacion = en_area_formacion_id
        ORDER BY p.pra_nombre;
END
$$;

-- Programas en que el estudiante en_ent_id tiene entradas de registro académico en el período
-- en_pac_id; 0 o nulos no filtran (ProgramaAcademicoOfertadoEntPacDaoDao).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_pra_x_ent_pac(
    en_ent_id integer DEFAULT NULL,
    en_pac_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT DISTINCT pra.pra_id, pra.pra_nombre
        FROM tsga_registro_academico rea
        JOIN tsga_programa_academico pra ON pra.pra_id = rea.rea_pra_id
        WHERE (coalesce(en_ent_id, 0) = 0 OR rea.rea_ent_id = en_ent_id)
          AND (coalesce(en_pac_id, 0) = 0 OR rea.rea_pac_id = en_pac_id)
        ORDER BY pra.pra_nombre;
END
$$;

-- Programas en que el estudiante en_ente_id tiene entradas de registro académico, con su sistema
-- de estudio y modalidad (ProgramaAcademicoInternoDao).
CREATE FUNCTION pkg_sga_programa_academico.prc_obt_programa_academ_int(
    en_ente_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT DISTINCT p.pra_id, p.pra_nombre, p.sie_id, p.sie_nombre, p.mod_id, p.mod_nombre
        FROM tsga_registro_academico rea
        JOIN pkg_sga_programa_academico.fn_programas() p ON p.pra_id = rea.rea_pra_id
        WHERE rea.rea_ent_id = en_ente_id
        ORDER BY p.pra_nombre;
END
$$;
