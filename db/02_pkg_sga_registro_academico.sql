-- PKG_SGA_REGISTRO_ACADEMICO: entradas del registro académico de un estudiante en un programa
-- (RegistroAcademicoDao de Evaluacion.DalAdo, detrás de IServicioRegistroAcademico), y estados de un
-- componente en el registro, los ítems de ESTAPROBCOE (EstadosComponenteRegistroAcademicoDao).
CREATE SCHEMA IF NOT EXISTS pkg_sga_registro_academico;

-- Las entradas del estudiante en_ent_id en el programa en_pra_id cuyo estado está en ec_estado
-- (códigos separados por comas) y cuyo origen es ec_tipo_origen; vacíos o nulos no filtran. Paginadas.
CREATE FUNCTION pkg_sga_registro_academico.prc_list_reg_aca_programa(
    en_ent_id integer DEFAULT NULL,
    en_pra_id integer DEFAULT NULL,
    ec_estado text DEFAULT NULL,
    ec_tipo_origen text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM tsga_registro_academico rea
    WHERE rea.rea_ent_id = en_ent_id AND rea.rea_pra_id = en_pra_id
      AND (coalesce(ec_estado, '') = '' OR rea.rea_estado = ANY (string_to_array(ec_estado, ',')))
      AND (coalesce(ec_tipo_origen, '') = '' OR rea.rea_tipo_origen = ec_tipo_origen);
    OPEN sq_resultados FOR
        SELECT rea.rea_id, coe.coe_id, coe.coe_nombre, pra.pra_id, pra.pra_nombre,
               coalesce(rea.rea_eje_formacion, 0) AS efo_id, coalesce(rea.rea_grupo_personalizado, 0) AS gpe_id,
               rea.rea_grupo_origen, moda.mod_id, moda.mod_nombre, rea.rea_version_registro
        FROM tsga_registro_academico rea
        JOIN tsga_componente_educativo coe ON coe.coe_id = rea.rea_coe_id
        JOIN tsga_programa_academico pra ON pra.pra_id = rea.rea_pra_id
        JOIN tsga_modalidad moda ON moda.mod_id = rea.rea_mod_id
        WHERE rea.rea_ent_id = en_ent_id AND rea.rea_pra_id = en_pra_id
          AND (coalesce(ec_estado, '') = '' OR rea.rea_estado = ANY (string_to_array(ec_estado, ',')))
          AND (coalesce(ec_tipo_origen, '') = '' OR rea.rea_tipo_origen = ec_tipo_origen)
        ORDER BY coe.coe_nombre, rea.rea_id
        OFFSET coalesce(en_desde, 1) - 1
        LIMIT coalesce(en_hasta, sn_total_registros) - coalesce(en_desde, 1) + 1;
END
$$;

-- Los estados (o el de código en_codigo); validoaprobacion 'S' para los que cuentan como aprobados.
CREATE FUNCTION pkg_sga_registro_academico.prc_obt_estados_reg_acad(
    en_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id AS etr_id, itc.itc_codigo AS etr_codigo, itc.itc_nombre AS etr_nombre,
               itc.itc_descripcion AS etr_descripcion,
               CASE WHEN itc.itc_codigo IN ('APROBADA', 'HOMOLOGADO', 'VALIDADO', 'REVALIDADO') THEN 'S' ELSE 'N' END
                   AS validoaprobacion
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = 'ESTAPROBCOE' AND (coalesce(en_codigo, '') = '' OR itc.itc_codigo = en_codigo)
        ORDER BY itc.itc_nombre;
END
$$;
