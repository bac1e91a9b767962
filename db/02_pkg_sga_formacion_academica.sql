-- PKG_SGA_FORMACION_ACADEMICA: formación académica de una persona (PersonaFormacionAcademicaDao).
CREATE SCHEMA pkg_sga_formacion_academica;

-- Inserta una formación académica del ente en_padre_id.
CREATE FUNCTION pkg_sga_formacion_academica.prc_ins_formacion_academica(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_ent_id_org integer DEFAULT NULL,
    ec_fac_nombre_titulo text DEFAULT NULL,
    en_fac_especialidad integer DEFAULT NULL,
    en_fac_grado_academico integer DEFAULT NULL,
    en_fac_puntaje_graduacion text DEFAULT NULL,
    en_fac_grado_ciclo integer DEFAULT NULL,
    en_fac_abr_titulo integer DEFAULT NULL,
    ec_fac_titulo_principal text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_formacion_academica (fac_id, fac_ent_id, fac_ent_id_org, fac_nombre_titulo, fac_especialidad, fac_grado_academico, fac_puntaje_graduacion, fac_grado_ciclo, fac_abr_titulo, fac_titulo_principal)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_formacion_academica', 'fac_id'))), en_padre_id, nullif(en_ent_id_org, 0), ec_fac_nombre_titulo, nullif(en_fac_especialidad, 0), nullif(en_fac_grado_academico, 0), en_fac_puntaje_graduacion, en_fac_grado_ciclo, nullif(en_fac_abr_titulo, 0), ec_fac_titulo_principal)
    RETURNING fac_id INTO sn_id;
END
$$;

-- Actualiza una formación académica si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_formacion_academica.prc_act_formacion_academica(
    en_id integer DEFAULT NULL,
    en_ent_id_org integer DEFAULT NULL,
    ec_fac_nombre_titulo text DEFAULT NULL,
    en_fac_especialidad integer DEFAULT NULL,
    en_fac_grado_academico integer DEFAULT NULL,
    en_fac_puntaje_graduacion text DEFAULT NULL,
    en_fac_grado_ciclo integer DEFAULT NULL,
    en_fac_abr_titulo integer DEFAULT NULL,
    ec_fac_titulo_principal text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_formacion_academica
    SET fac_ent_id_org = nullif(en_ent_id_org, 0), fac_nombre_titulo = ec_fac_nombre_titulo, fac_especialidad = nullif(en_fac_especialidad, 0), fac_grado_academico = nullif(en_fac_grado_academico, 0), fac_puntaje_graduacion = en_fac_puntaje_graduacion, fac_grado_ciclo = en_fac_grado_ciclo, fac_abr_titulo = nullif(en_fac_abr_titulo, 0), fac_titulo_principal = ec_fac_titulo_principal,
        fac_version_registro = fac_version_registro + 1
    WHERE fac_id = en_id AND (en_version_registro IS NULL OR fac_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina una formación académica.
CREATE FUNCTION pkg_sga_formacion_academica.prc_eli_formacion_academica(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_formacion_academica
    WHERE fac_id = en_id AND (en_version_registro IS NULL OR fac_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- La formación académica del ente en_padre_id, o la de id en_id.
CREATE FUNCTION pkg_sga_formacion_academica.prc_obt_formacion_academicas(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT fac_id, coalesce(fac_ent_id_org, 0) AS ent_id_org, fac_nombre_titulo, coalesce(fac_especialidad, 0) AS fac_especialidad,
               coalesce(fac_grado_academico, 0) AS fac_grado_academico, fac_puntaje_graduacion,
               coalesce(fac_grado_ciclo, 0) AS fac_grado_ciclo, coalesce(fac_abr_titulo, 0) AS fac_abr_titulo, fac_titulo_principal,
               fac_version_registro
        FROM tsga_formacion_academica
        WHERE (en_id IS NULL OR fac_id = en_id) AND (en_padre_id IS NULL OR fac_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY fac_id;
END
$$;
