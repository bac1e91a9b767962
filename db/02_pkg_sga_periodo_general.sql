-- PKG_SGA_PERIODO_GENERAL: consultas de períodos académicos (PeriodoAcademicoDao,
-- PeriodosAcademicoDao; Infrastructure.RuleConverters lee pac_id y pac_nombre de PRC_OBT_PERIODOS).
CREATE SCHEMA pkg_sga_periodo_general;

-- Períodos académicos con su estado; ec_vigente ('S'/'N') nulo no filtra.
CREATE FUNCTION pkg_sga_periodo_general.prc_obt_periodos(
    ec_vigente text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pac.pac_id, pac.pac_fecha_inicio, pac.pac_fecha_fin, pac.pac_codigo,
               coalesce(pac.pac_estado, 0) AS pac_estado, pac.pac_nombre, est.itc_nombre, pac.pac_guid,
               pac.pac_descripcion, est.itc_guid AS estadoguid, pac.pac_vigente, pac.pac_version_registro
        FROM tsga_periodo_academico pac
        LEFT JOIN tadm_item_catalogo est ON est.itc_id = pac.pac_estado
        WHERE ec_vigente IS NULL OR pac.pac_vigente = ec_vigente
        ORDER BY pac.pac_fecha_inicio DESC, pac.pac_id;
END
$$;

-- Los períodos vigentes (ec_vigente 'S') o no vigentes ('N') (PeriodoAcademicoList.GetPeriodosAcademicosActivos).
CREATE FUNCTION pkg_sga_periodo_general.prc_obt_periodos_vigentes(
    ec_vigente text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE sql AS $$
    SELECT pkg_sga_periodo_general.prc_obt_periodos(coalesce(ec_vigente, 'S'));
$$;
