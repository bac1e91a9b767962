-- PKG_SGA_ESTUDIANTE_VIVE_CON: con quién vive una persona (PersonaViveConDao).
CREATE SCHEMA pkg_sga_estudiante_vive_con;

-- Inserta con quién vive del ente en_padre_id.
CREATE FUNCTION pkg_sga_estudiante_vive_con.prc_ins_estudiante_vive_con(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_pvc_vive_con integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_vive_con (pvc_id, pvc_ent_id, pvc_vive_con)
    VALUES (coalesce(en_id, nextval(pg_get_serial_sequence('tsga_vive_con', 'pvc_id'))), en_padre_id, nullif(en_pvc_vive_con, 0))
    RETURNING pvc_id INTO sn_id;
END
$$;

-- Elimina con quién vive.
CREATE FUNCTION pkg_sga_estudiante_vive_con.prc_eli_estudiante_vive_con(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_vive_con
    WHERE pvc_id = en_id AND (en_version_registro IS NULL OR pvc_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Con quién vive el ente en_padre_id.
CREATE FUNCTION pkg_sga_estudiante_vive_con.prc_obt_estudiante_vive_cons(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pvc.pvc_id, pvc.pvc_vive_con, itc.itc_nombre, pvc.pvc_version_registro
        FROM tsga_vive_con pvc
        JOIN tadm_item_catalogo itc ON itc.itc_id = pvc.pvc_vive_con
        WHERE (en_id IS NULL OR pvc.pvc_id = en_id) AND (en_padre_id IS NULL OR pvc.pvc_ent_id = en_padre_id)
          AND coalesce(en_id, en_padre_id) IS NOT NULL
        ORDER BY pvc.pvc_id;
END
$$;
