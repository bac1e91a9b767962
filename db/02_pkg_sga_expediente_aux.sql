-- PKG_SGA_EXPEDIENTE_AUX: programas de los expedientes de un estudiante (ExpedienteProgramaAcademicoOfertadoDao).
CREATE SCHEMA pkg_sga_expediente_aux;

-- Los expedientes del estudiante en_padre_id con el programa de su variación, su nivel, su
-- modalidad y su centro.
CREATE FUNCTION pkg_sga_expediente_aux.prc_obt_est_exp_pra_ofe(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT exp.exp_id, pra.pra_id, exp.ent_id_edt, pra.pra_nombre, nac.nac_id, nac.nac_nombre, moda.mod_id,
               moda.mod_nombre, coalesce(cen.cen_id, 0) AS cen_id, cen.cen_nombre
        FROM tsga_expediente exp
        JOIN tsga_ecu_variacion ecv ON ecv.ecv_id = exp.ecv_id
        JOIN tsga_estructura_curricular ecu ON ecu.ecu_id = ecv.ecv_ecu_id
        JOIN tsga_programa_academico pra ON pra.pra_id = ecu.ecu_pra_id
        JOIN tsga_nivel_academico nac ON nac.nac_id = pra.pra_nac_id
        JOIN tsga_modalidad moda ON moda.mod_id = pra.pra_mod_id
        LEFT JOIN tsga_centro_universitario cen ON cen.cen_id = exp.cen_id
        WHERE exp.ent_id_edt = en_padre_id
        ORDER BY exp.exp_fecha DESC;
END
$$;
