-- PKG_SGA_ESTUD_FORMA_FINAN: formas de financiamiento de los estudios (EstudianteFormaFinanciamientoDao).
CREATE SCHEMA pkg_sga_estud_forma_finan;

-- Inserta una forma de financiamiento del ente en_padre_id.
CREATE FUNCTION pkg_sga_estud_forma_finan.prc_ins_estud_forma_finan(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_eff_forma_financiamiento integer DEFAULT NULL,
    en_eff_otra_forma_fin text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_estud_forma_finan (eff_id, eff_ent_id, eff_forma_financiamiento, eff_otra_forma_financiamiento)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_estud_forma_finan', 'eff_id'))), en_padre_id, nullif(en_eff_forma_financiamiento, 0), en_eff_otra_forma_fin)
    RETURNING eff_id INTO sn_id;
END
$$;

-- Actualiza una forma de financiamiento si su versión es en_version_registro.
CREATE FUNCTION pkg_sga_estud_forma_finan.prc_act_estud_forma_finan(
    en_id integer DEFAULT NULL,
    en_eff_forma_financiamiento integer DEFAULT NULL,
    en_eff_otra_forma_fin text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_estud_forma_finan
    SET eff_forma_financiamiento = nullif(en_eff_forma_financiamiento, 0), eff_otra_forma_financiamiento = en_eff_otra_forma_fin,
        eff_version_registro = eff_version_registro + 1
    WHERE eff_id = en_id AND (en_version_registro IS NULL OR eff_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina una forma de financiamiento.
CREATE FUNCTION pkg_sga_estud_forma_finan.prc_eli_estud_forma_finan(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_estud_forma_finan
    WHERE eff_id = en_id AND (en_version_registro IS NULL OR eff_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Las formas de financiamiento del ente en_padre_id.
CREATE FUNCTION pkg_sga_estud_forma_finan.prc_obt_estud_forma_finans(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT eff_id, coalesce(eff_forma_financiamiento, 0) AS eff_forma_financiamiento, eff_otra_forma_financiamiento,
               eff_version_registro
        FROM tsga_estud_forma_finan
        WHERE (en_id IS NULL OR eff_id = en_id) AND (en_padre_id IS NULL OR eff_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY eff_id;
END
$$;
