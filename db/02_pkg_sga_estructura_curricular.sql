-- PKG_SGA_ESTRUCTURA_CURRICULAR: estructuras curriculares de los programas (EstructuraCurricularSimpleDao).
CREATE SCHEMA pkg_sga_estructura_curricular;

-- Los programas con estructura curricular, por programa, modalidad, unidad académica y nivel
-- (0 o nulos no filtran).
CREATE FUNCTION pkg_sga_estructura_curricular.prc_obt_estructura_curricular(
    en_pra_id integer DEFAULT NULL,
    en_modalidad integer DEFAULT NULL,
    en_unidad_academica integer DEFAULT NULL,
    en_nivel_academico integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pra.pra_id, pra.pra_nombre, pra.pra_codigo, uop.uop_nombre, nac.nac_nombre, ecu.ecu_id
        FROM tsga_estructura_curricular ecu
        JOIN tsga_programa_academico pra ON pra.pra_id = ecu.ecu_pra_id
        JOIN tsga_unidad_operativa uop ON uop.uop_id = pra.pra_uop_id
        JOIN tsga_nivel_academico nac ON nac.nac_id = pra.pra_nac_id
        WHERE (coalesce(en_pra_id, 0) = 0 OR pra.pra_id = en_pra_id)
          AND (coalesce(en_modalidad, 0) = 0 OR pra.pra_mod_id = en_modalidad)
          AND (coalesce(en_unidad_academica, 0) = 0 OR pra.pra_uop_id = en_unidad_academica)
          AND (coalesce(en_nivel_academico, 0) = 0 OR pra.pra_nac_id = en_nivel_academico)
        ORDER BY pra.pra_nombre;
END
$$;
