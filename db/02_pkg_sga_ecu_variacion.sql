-- PKG_SGA_ECU_VARIACION: variaciones de una estructura curricular (EstructuraCurricularVariacionDao).
CREATE SCHEMA pkg_sga_ecu_variacion;

-- Las variaciones de la estructura del programa en_padre_id (la estructura se identifica por su
-- programa, como en EstructuraCurricularSimpleInfo), con su programa, modalidad, nivel y forma de
-- aprobación.
CREATE FUNCTION pkg_sga_ecu_variacion.prc_obt_ecu_variacions(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ecv.ecv_id, ecv.ecv_nombre, ecv.ecv_fecha_desde, ecv.ecv_fecha_hasta, ecv.ecv_descripcion,
               ecv.ecv_total_creditos, coalesce(ecv.ecv_ent_id, 0) AS ent_id, org.org_nombre_comercial AS ent_nombre,
               ecv.ecv_vigente, ecv.ecv_guid AS guid, pra.pra_nombre, moda.mod_id, moda.mod_nombre, nac.nac_id,
               nac.nac_codigo, fap.fap_codigo, pra.pra_guid, ecv.ecv_version_registro
        FROM tsga_ecu_variacion ecv
        JOIN tsga_estructura_curricular ecu ON ecu.ecu_id = ecv.ecv_ecu_id
        JOIN tsga_programa_academico pra ON pra.pra_id = ecu.ecu_pra_id
        JOIN tsga_modalidad moda ON moda.mod_id = pra.pra_mod_id
        JOIN tsga_nivel_academico nac ON nac.nac_id = pra.pra_nac_id
        JOIN tsga_sistema_estudio sie ON sie.sie_id = pra.pra_sie_id
        JOIN tsga_forma_aprobacion fap ON fap.fap_id = sie.sie_fap_id
        LEFT JOIN tsga_organizacion org ON org.ent_id = ecv.ecv_ent_id
        WHERE ecu.ecu_pra_id = en_padre_id
        ORDER BY ecv.ecv_fecha_desde, ecv.ecv_id;
END
$$;
