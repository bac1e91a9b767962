-- PKG_SGA_REGISTRO_ACADEMICO: estados de un componente en el registro académico, los ítems del
-- catálogo ESTAPROBCOE (EstadosComponenteRegistroAcademicoDao).
CREATE SCHEMA pkg_sga_registro_academico;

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
