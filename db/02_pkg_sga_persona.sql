-- PKG_SGA_PERSONA: personas (PersonaDao, PersonaSimpleDao, PersonaBusquedaDao, EstudianteDao,
-- EstudianteSimpleDao, ObtenerIdentificacionDao, NombresExisteDao, EmpleadoInfo, EmpleadoList).
CREATE SCHEMA pkg_sga_persona;

-- Una fila por persona con todas las columnas que leen sus lectores (ids nulos como 0).
CREATE VIEW pkg_sga_persona.v_persona AS
SELECT per.ent_id, per.ent_identificacion,
       coalesce(per.ent_identificacion_tipo_id, 0) AS tipo_identificacion_id,
       coalesce(per.ent_identificacion_tipo_id, 0) AS ent_identificacion_tipo_id,
       tid.itc_codigo AS identificacion_codigo, tid.itc_guid AS identificacion_guid,
       coalesce(per.ent_tipo_ente_id, 0) AS ent_tipo_ente_id,
       nac.itc_nombre AS ent_nacionalidad, coalesce(per.ent_nacionalidad_id, 0) AS ent_nacionalidad_id,
       nac.itc_guid AS nacionalidad_guid, per.ent_guid AS guid,
       per.per_primer_nombre, per.per_segundo_nombre, per.per_primer_apellido, per.per_segundo_apellido,
       eci.itc_nombre AS estado_civil, coalesce(per.per_estado_civil_id, 0) AS estado_civil_id,
       eci.itc_guid AS estado_civil_guid,
       gen.itc_nombre AS genero, coalesce(per.per_genero_id, 0) AS genero_id, gen.itc_guid AS genero_guid,
       san.itc_nombre AS tipo_sangre, coalesce(per.per_tipo_sangre_id, 0) AS tipo_sangre_tipo,
       san.itc_guid AS tipo_sangre_guid,
       coalesce(per.per_fecha_nacimiento, timestamp '1900-01-01') AS per_fecha_nacimiento,
       pai.itc_nombre AS pais_nacimiento, coalesce(per.per_pais_nacimiento_id, 0) AS per_pais_nacimiento_id,
       coalesce(per.per_provincia_nacimiento_id, 0) AS per_provincia_nacimiento_id,
       coalesce(per.per_canton_nacimiento_id, 0) AS per_canton_nacimiento_id,
       coalesce(per.per_parroquia_nacimiento_id, 0) AS per_parroquia_nacimiento_id,
       coalesce(per.per_con_quien_vive, 0) AS per_con_quien_vive, per.per_residente,
       coalesce(per.per_discapacidad_id, 0) AS per_discapacidad_id,
       coalesce(per.per_discapacidad_id, 0) AS discapacidad_id, dis.itc_nombre AS dis_nombre, dis.itc_guid AS dis_guid,
       per.per_discapacidad_porcentaje, per.per_libreta_militar, per.per_numero_conadis,
       (SELECT count(*)::integer FROM tsga_informacion_laboral inl WHERE inl.inl_ent_id = per.ent_id) AS per_info_laboral,
       per.per_version_registro, per.ent_version_registro AS ent_version_registro,
       per.ent_version_registro AS ente_version_registro,
       coalesce(est.edt_etnia, 0) AS edt_etnia, coalesce(est.edt_enf_catastrofica, 'N') AS edt_enf_catastrofica,
       coalesce(est.ipd_tipo_vivienda, 0) AS ipd_tipo_vivienda, est.ipd_vehiculo_propio, est.ipd_tarjeta_credito,
       coalesce(est.ipd_ingreso_mensual, 0) AS ipd_ingreso_mensual, est.ipd_num_per_nucleo_familiar,
       tp.tel_numero_usuario AS ent_telefono_prin, coalesce(tp.tel_extension, 0)::text AS ent_telefono_prin_extension,
       opp.itc_nombre AS ent_telefono_prin_operadora, coalesce(tp.tel_operadora, 0) AS ent_telefono_prin_operadora_id,
       ttp.itc_nombre AS ent_telefono_prin_tipo, coalesce(tp.tel_tipo, 0) AS ent_telefono_prin_tipo_id,
       ts.tel_numero_usuario AS ent_telefono_secu, coalesce(ts.tel_extension, 0)::text AS ent_telefono_secu_extension,
       ops.itc_nombre AS ent_telefono_secu_operadora, coalesce(ts.tel_operadora, 0) AS ent_telefono_secu_operadora_id,
       tts.itc_nombre AS ent_telefono_secu_tipo, coalesce(ts.tel_tipo, 0) AS ent_telefono_secu_tipo_id,
       (SELECT c.cel_mail FROM tsga_correo_electronico c WHERE c.cel_ent_id = per.ent_id
        ORDER BY c.cel_id LIMIT 1) AS ent_email_principal,
       (SELECT c.cel_mail FROM tsga_correo_electronico c WHERE c.cel_ent_id = per.ent_id
        ORDER BY c.cel_id OFFSET 1 LIMIT 1) AS ent_email_secundario
FROM tsga_persona per
LEFT JOIN tsga_estudiante est ON est.ent_id = per.ent_id
LEFT JOIN tadm_item_catalogo tid ON tid.itc_id = per.ent_identificacion_tipo_id
LEFT JOIN tadm_item_catalogo nac ON nac.itc_id = per.ent_nacionalidad_id
LEFT JOIN tadm_item_catalogo eci ON eci.itc_id = per.per_estado_civil_id
LEFT JOIN tadm_item_catalogo gen ON gen.itc_id = per.per_genero_id
LEFT JOIN tadm_item_catalogo san ON san.itc_id = per.per_tipo_sangre_id
LEFT JOIN tadm_item_catalogo pai ON pai.itc_id = per.per_pais_nacimiento_id
LEFT JOIN tadm_item_catalogo dis ON dis.itc_id = per.per_discapacidad_id
LEFT JOIN LATERAL (SELECT * FROM tsga_telefono t WHERE t.tel_ent_id = per.ent_id AND t.tel_dir_id IS NULL
                   ORDER BY t.tel_id LIMIT 1) tp ON true
LEFT JOIN LATERAL (SELECT * FROM tsga_telefono t WHERE t.tel_ent_id = per.ent_id AND t.tel_dir_id IS NULL
                   ORDER BY t.tel_id OFFSET 1 LIMIT 1) ts ON true
LEFT JOIN tadm_item_catalogo opp ON opp.itc_id = tp.tel_operadora
LEFT JOIN tadm_item_catalogo ttp ON ttp.itc_id = tp.tel_tipo
LEFT JOIN tadm_item_catalogo ops ON ops.itc_id = ts.tel_operadora
LEFT JOIN tadm_item_catalogo tts ON tts.itc_id = ts.tel_tipo;

-- true si la persona tiene el rol de código ec_rol (TIPOUSR) o id en_rol; sin rol, toda persona.
CREATE FUNCTION pkg_sga_persona.fn_tiene_rol(en_ent_id integer, ec_rol text, en_rol integer DEFAULT NULL)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT (coalesce(ec_rol, '') = '' AND coalesce(en_rol, 0) = 0)
        OR EXISTS (SELECT 1 FROM tsga_persona_rol pro
                   JOIN tadm_item_catalogo rol ON rol.itc_id = pro.pro_rol_id
                   WHERE pro.pro_ent_id = en_ent_id
                     AND (coalesce(ec_rol, '') = '' OR rol.itc_codigo = upper(ec_rol))
                     AND (coalesce(en_rol, 0) = 0 OR rol.itc_id = en_rol))
$$;

-- true si la persona cumple los filtros de las búsquedas: rol, tipo y número, y nombres que
-- empiezan con lo dado (sin distinguir mayúsculas); los filtros vacíos no cuentan.
CREATE FUNCTION pkg_sga_persona.fn_coincide(en_ent_id integer, ec_rol text, en_tipo_id integer, ec_identificacion text,
                                            ec_primer_nombre text, ec_segundo_nombre text, ec_primer_apellido text,
                                            ec_segundo_apellido text)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (
        SELECT 1 FROM pkg_sga_persona.v_persona v
        WHERE v.ent_id = en_ent_id
          AND (coalesce(en_tipo_id, 0) = 0 OR v.tipo_identificacion_id = en_tipo_id)
          AND (coalesce(ec_identificacion, '') = '' OR v.ent_identificacion LIKE ec_identificacion || '%')
          AND (coalesce(ec_primer_nombre, '') = '' OR v.per_primer_nombre ILIKE ec_primer_nombre || '%')
          AND (coalesce(ec_segundo_nombre, '') = '' OR v.per_segundo_nombre ILIKE ec_segundo_nombre || '%')
          AND (coalesce(ec_primer_apellido, '') = '' OR v.per_primer_apellido ILIKE ec_primer_apellido || '%')
          AND (coalesce(ec_segundo_apellido, '') = '' OR v.per_segundo_apellido ILIKE ec_segundo_apellido || '%')
          AND pkg_sga_persona.fn_tiene_rol(v.ent_id, ec_rol))
$$;

-- Inserta la persona; sn_id es su id de ente.
CREATE FUNCTION pkg_sga_persona.prc_ins_persona_completa(
    en_id integer DEFAULT NULL,
    en_tipo_ente integer DEFAULT NULL,
    en_nacionalidad integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_dir_principal integer DEFAULT NULL,
    en_dir_correspondencia integer DEFAULT NULL,
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    ec_principal text DEFAULT NULL,
    en_estado_civil integer DEFAULT NULL,
    en_profesion_principal integer DEFAULT NULL,
    en_profesion_secundaria integer DEFAULT NULL,
    en_genero integer DEFAULT NULL,
    en_tipo_sangre integer DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ef_fecha_nacimiento timestamp DEFAULT NULL,
    en_pais_nacimiento integer DEFAULT NULL,
    en_provincia_nacimiento integer DEFAULT NULL,
    en_ciudad_nacimiento integer DEFAULT NULL,
    en_canton_nacimiento integer DEFAULT NULL,
    en_con_quien_vive integer DEFAULT NULL,
    ec_residente text DEFAULT NULL,
    en_discapacidad integer DEFAULT NULL,
    en_discapacidad_porcentaje integer DEFAULT NULL,
    ec_libreta_militar text DEFAULT NULL,
    ec_numero_conadis text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_persona (ent_id, ent_tipo_ente_id, ent_identificacion_tipo_id, ent_identificacion, ent_principal,
                              ent_nacionalidad_id, ent_nombre, per_primer_nombre, per_segundo_nombre,
                              per_primer_apellido, per_segundo_apellido, per_estado_civil_id, per_genero_id,
                              per_tipo_sangre_id, per_fecha_nacimiento, per_pais_nacimiento_id,
                              per_provincia_nacimiento_id, per_canton_nacimiento_id, per_parroquia_nacimiento_id,
                              per_con_quien_vive, per_residente, per_discapacidad_id, per_discapacidad_porcentaje,
                              per_libreta_militar, per_numero_conadis)
    VALUES (coalesce(en_id, nextval('ssga_ente')), nullif(en_tipo_ente, 0), nullif(en_tipo_identificacion, 0),
            ec_identificacion, coalesce(ec_principal, 'S'), nullif(en_nacionalidad, 0), ec_nombre, ec_primer_nombre,
            ec_segundo_nombre, ec_primer_apellido, ec_segundo_apellido, nullif(en_estado_civil, 0), nullif(en_genero, 0),
            nullif(en_tipo_sangre, 0), ef_fecha_nacimiento, nullif(en_pais_nacimiento, 0),
            nullif(en_provincia_nacimiento, 0), nullif(en_canton_nacimiento, 0), nullif(en_ciudad_nacimiento, 0),
            nullif(en_con_quien_vive, 0), coalesce(ec_residente, 'N'), nullif(en_discapacidad, 0),
            coalesce(en_discapacidad_porcentaje, 0), ec_libreta_militar, ec_numero_conadis)
    RETURNING ent_id INTO sn_id;
END
$$;

-- Actualiza la persona si la versión de la persona es en_version_registro.
CREATE FUNCTION pkg_sga_persona.prc_act_persona_completa(
    en_id integer DEFAULT NULL,
    en_tipo_ente integer DEFAULT NULL,
    en_nacionalidad integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_dir_principal integer DEFAULT NULL,
    en_dir_correspondencia integer DEFAULT NULL,
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    ec_principal text DEFAULT NULL,
    en_estado_civil integer DEFAULT NULL,
    en_profesion_principal integer DEFAULT NULL,
    en_profesion_secundaria integer DEFAULT NULL,
    en_genero integer DEFAULT NULL,
    en_tipo_sangre integer DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ef_fecha_nacimiento timestamp DEFAULT NULL,
    en_pais_nacimiento integer DEFAULT NULL,
    en_provincia_nacimiento integer DEFAULT NULL,
    en_ciudad_nacimiento integer DEFAULT NULL,
    en_canton_nacimiento integer DEFAULT NULL,
    en_con_quien_vive integer DEFAULT NULL,
    ec_residente text DEFAULT NULL,
    en_discapacidad integer DEFAULT NULL,
    en_discapacidad_porcentaje integer DEFAULT NULL,
    ec_libreta_militar text DEFAULT NULL,
    ec_numero_conadis text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_persona
    SET per_primer_nombre = ec_primer_nombre, per_segundo_nombre = ec_segundo_nombre,
        per_primer_apellido = ec_primer_apellido, per_segundo_apellido = ec_segundo_apellido,
        per_estado_civil_id = nullif(en_estado_civil, 0), per_genero_id = nullif(en_genero, 0),
        per_tipo_sangre_id = nullif(en_tipo_sangre, 0), per_fecha_nacimiento = ef_fecha_nacimiento,
        per_pais_nacimiento_id = nullif(en_pais_nacimiento, 0),
        per_provincia_nacimiento_id = nullif(en_provincia_nacimiento, 0),
        per_canton_nacimiento_id = nullif(en_canton_nacimiento, 0),
        per_parroquia_nacimiento_id = nullif(en_ciudad_nacimiento, 0),
        per_con_quien_vive = nullif(en_con_quien_vive, 0), per_residente = coalesce(ec_residente, 'N'),
        per_discapacidad_id = nullif(en_discapacidad, 0),
        per_discapacidad_porcentaje = coalesce(en_discapacidad_porcentaje, 0),
        per_libreta_militar = ec_libreta_militar, per_numero_conadis = ec_numero_conadis,
        ent_tipo_ente_id = nullif(en_tipo_ente, 0), ent_identificacion_tipo_id = nullif(en_tipo_identificacion, 0),
        ent_identificacion = ec_identificacion, ent_principal = coalesce(ec_principal, ent_principal),
        ent_nacionalidad_id = nullif(en_nacionalidad, 0), ent_nombre = ec_nombre,
        per_version_registro = per_version_registro + 1, ent_version_registro = ent_version_registro + 1
    WHERE ent_id = en_id
      AND (en_version_registro IS NULL OR per_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina la persona con sus datos dependientes.
CREATE FUNCTION pkg_sga_persona.prc_eli_persona_completa(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tsga_persona
                   WHERE ent_id = en_id
                     AND (en_version_registro IS NULL OR per_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    DELETE FROM tsga_telefono WHERE tel_ent_id = en_id;
    DELETE FROM tsga_direccion WHERE dir_ent_id = en_id;
    DELETE FROM tsga_correo_electronico WHERE cel_ent_id = en_id;
    DELETE FROM tsga_formacion_academica WHERE fac_ent_id = en_id;
    DELETE FROM tsga_informacion_laboral WHERE inl_ent_id = en_id;
    DELETE FROM tsga_vive_con WHERE pvc_ent_id = en_id;
    DELETE FROM tsga_persona_rol WHERE pro_ent_id = en_id;
    DELETE FROM tsga_estudiante WHERE ent_id = en_id;
    DELETE FROM tsga_ent_no_pers WHERE ent_id = en_id;
    DELETE FROM tsga_persona WHERE ent_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- La persona completa por id (Persona).
CREATE FUNCTION pkg_sga_persona.prc_obt_persona_completa(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT * FROM pkg_sga_persona.v_persona WHERE ent_id = en_id;
END
$$;

-- Una persona por tipo y número de identificación (con el rol ec_rol_persona si llega), por guid,
-- por número (ec_ent_identificacion) o por id (en_ente_id).
CREATE FUNCTION pkg_sga_persona.prc_obt_persona(
    ec_rol_persona text DEFAULT NULL,
    ec_rol_usuario text DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    ec_ent_identificacion text DEFAULT NULL,
    en_ente_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT v.* FROM pkg_sga_persona.v_persona v
        WHERE (ec_identificacion IS NULL OR v.ent_identificacion = ec_identificacion)
          AND (coalesce(en_tipo_id, 0) = 0 OR v.tipo_identificacion_id = en_tipo_id)
          AND (ec_guid IS NULL OR v.guid = upper(ec_guid))
          AND (ec_ent_identificacion IS NULL OR v.ent_identificacion = ec_ent_identificacion)
          AND (en_ente_id IS NULL OR v.ent_id = en_ente_id)
          AND coalesce(ec_identificacion, ec_guid, ec_ent_identificacion, en_ente_id::text) IS NOT NULL
          AND pkg_sga_persona.fn_tiene_rol(v.ent_id, ec_rol_persona);
END
$$;

-- Lo mismo que PRC_OBT_PERSONA por tipo y número (EstudianteDao).
CREATE FUNCTION pkg_sga_persona.prc_obt_persona_x_ident(
    ec_rol_persona text DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    sq_resultados := pkg_sga_persona.prc_obt_persona(ec_rol_persona => ec_rol_persona, en_tipo_id => en_tipo_id,
                                                    ec_identificacion => ec_identificacion);
END
$$;

-- Una persona por id (en_id o en_padre_id).
CREATE FUNCTION pkg_sga_persona.prc_obt_persona_id(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_persona.v_persona WHERE ent_id = coalesce(en_id, en_padre_id);
END
$$;

-- Una persona por id, si tiene el rol en_rol_persona (id del ítem de TIPOUSR) cuando llega.
CREATE FUNCTION pkg_sga_persona.prc_obt_personaporid(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_rol_persona integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_sga_persona.v_persona v
        WHERE v.ent_id = coalesce(en_id, en_padre_id)
          AND pkg_sga_persona.fn_tiene_rol(v.ent_id, NULL, en_rol_persona);
END
$$;

-- Búsqueda paginada por rol, tipo y número, y nombres que empiezan con lo dado (sin distinguir
-- mayúsculas); orden por apellidos y nombres, ec_orden_dir ASC o DESC.
CREATE FUNCTION pkg_sga_persona.prc_list_personas(
    ec_rol_persona text DEFAULT NULL,
    ec_rol_usuario text DEFAULT NULL,
    en_tipo_id integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ec_orden_dir text DEFAULT NULL,
    ec_orden text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM pkg_sga_persona.v_persona v
    WHERE pkg_sga_persona.fn_coincide(v.ent_id, ec_rol_persona, en_tipo_id, ec_identificacion, ec_primer_nombre,
                                      ec_segundo_nombre, ec_primer_apellido, ec_segundo_apellido);
    OPEN sq_resultados FOR EXECUTE format(
        'SELECT v.* FROM pkg_sga_persona.v_persona v
         WHERE pkg_sga_persona.fn_coincide(v.ent_id, $1, $2, $3, $4, $5, $6, $7)
         ORDER BY v.per_primer_apellido %1$s, v.per_segundo_apellido %1$s, v.per_primer_nombre %1$s, v.ent_id
         OFFSET $8 LIMIT $9',
        CASE WHEN upper(ec_orden_dir) = 'DESC' THEN 'DESC' ELSE 'ASC' END)
        USING ec_rol_persona, en_tipo_id, ec_identificacion, ec_primer_nombre, ec_segundo_nombre,
              ec_primer_apellido, ec_segundo_apellido, greatest(coalesce(en_desde, 1) - 1, 0),
              CASE WHEN en_hasta IS NULL THEN NULL ELSE en_hasta - greatest(coalesce(en_desde, 1) - 1, 0) END;
END
$$;

-- Búsqueda paginada por rol y nombres (EstudianteList, PersonaBusquedaList, EmpleadoList): la de
-- PRC_LIST_PERSONAS. ec_orden llega como texto de unos lectores y como número de otros.
CREATE FUNCTION pkg_sga_persona.prc_obt_personas(
    ec_rol_persona text DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ec_orden_dir text DEFAULT NULL,
    ec_orden text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT * FROM pkg_sga_persona.prc_list_personas(
        ec_rol_persona => ec_rol_persona, ec_primer_nombre => ec_primer_nombre, ec_segundo_nombre => ec_segundo_nombre,
        ec_primer_apellido => ec_primer_apellido, ec_segundo_apellido => ec_segundo_apellido,
        ec_orden_dir => ec_orden_dir, ec_orden => ec_orden, en_desde => en_desde, en_hasta => en_hasta)
$$;

CREATE FUNCTION pkg_sga_persona.prc_obt_personas(
    ec_rol_persona text DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ec_orden_dir text DEFAULT NULL,
    ec_orden integer DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT * FROM pkg_sga_persona.prc_obt_personas(ec_rol_persona, ec_primer_nombre, ec_segundo_nombre,
        ec_primer_apellido, ec_segundo_apellido, ec_orden_dir, ec_orden::text, en_desde, en_hasta)
$$;

-- Búsqueda paginada por rol y nombres (PersonaBusquedaList).
CREATE FUNCTION pkg_sga_persona.prc_lis_persona(
    ec_rol_persona text DEFAULT NULL,
    ec_rol_usuario text DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT * FROM pkg_sga_persona.prc_list_personas(
        ec_rol_persona => ec_rol_persona, ec_rol_usuario => ec_rol_usuario, ec_primer_nombre => ec_primer_nombre,
        ec_segundo_nombre => ec_segundo_nombre, ec_primer_apellido => ec_primer_apellido,
        ec_segundo_apellido => ec_segundo_apellido, en_desde => en_desde, en_hasta => en_hasta)
$$;

-- Id de la persona con ese tipo y número de identificación, 0 si no hay (ObtenerIdentificacionCmd).
CREATE FUNCTION pkg_sga_persona.prc_existe_persona(
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    OUT en_resultado integer)
LANGUAGE sql AS $$
    SELECT coalesce((SELECT per.ent_id FROM tsga_persona per
                     WHERE per.ent_identificacion = ec_identificacion
                       AND (coalesce(en_tipo_identificacion, 0) = 0
                            OR per.ent_identificacion_tipo_id = en_tipo_identificacion)), 0)
$$;

-- Cuántas personas tienen esos nombres y apellidos (sin distinguir mayúsculas ni espacios de los
-- extremos; un segundo nombre o apellido vacío es igual a nulo) (NombresExisteCmd).
CREATE FUNCTION pkg_sga_persona.prc_obt_cantidad_nombres(
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    OUT sn_cantidad integer)
LANGUAGE sql AS $$
    SELECT count(*)::integer FROM tsga_persona
    WHERE upper(trim(per_primer_nombre)) = upper(trim(ec_primer_nombre))
      AND upper(coalesce(trim(per_segundo_nombre), '')) = upper(coalesce(trim(ec_segundo_nombre), ''))
      AND upper(trim(per_primer_apellido)) = upper(trim(ec_primer_apellido))
      AND upper(coalesce(trim(per_segundo_apellido), '')) = upper(coalesce(trim(ec_segundo_apellido), ''))
$$;
