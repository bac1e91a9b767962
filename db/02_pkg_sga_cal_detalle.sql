-- PKG_SGA_CAL_DETALLE: valores de los ámbitos de una actividad de calendario (CalendarioActividadDao).
CREATE SCHEMA pkg_sga_cal_detalle;

-- Los ámbitos de la actividad en_padre_id con su variable de negocio.
CREATE FUNCTION pkg_sga_cal_detalle.prc_obt_cal_detalles(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cad.cad_id, cad.cad_valor_var, cad.cad_asi_id AS asi_id, vne.vne_id, vne.vne_nombre,
               cad.cad_version_registro, vne.vne_origen_dato, vne.vne_codigo
        FROM tsga_cal_detalle cad
        JOIN tsga_ambito_sistema asi ON asi.asi_id = cad.cad_asi_id
        JOIN tsga_variable_negocio vne ON vne.vne_id = asi.asi_vne_id
        WHERE cad.cad_clc_id = en_padre_id
        ORDER BY cad.cad_id;
END
$$;
