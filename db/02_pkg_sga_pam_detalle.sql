-- PKG_SGA_PAM_DETALLE: valores de los ámbitos de una parametrización (ParametrizacionDao).
CREATE SCHEMA pkg_sga_pam_detalle;

-- Los detalles de la parametrización en_padre_id con su variable de negocio.
CREATE FUNCTION pkg_sga_pam_detalle.prc_obt_pam_detalles(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT prd.prd_id, prd.prd_valor, prd.prd_asi_id AS asi_id, prd.prd_pam_id AS pam_id, vne.vne_id,
               vne.vne_nombre, prd.prd_version_registro, vne.vne_origen_dato, vne.vne_codigo
        FROM tsga_pam_detalle prd
        JOIN tsga_ambito_sistema asi ON asi.asi_id = prd.prd_asi_id
        JOIN tsga_variable_negocio vne ON vne.vne_id = asi.asi_vne_id
        WHERE prd.prd_pam_id = en_padre_id
        ORDER BY prd.prd_id;
END
$$;
