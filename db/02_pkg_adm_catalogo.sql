-- PKG_ADM_CATALOGO: ítems activos de un catálogo (CatalogoLookupDao).
CREATE SCHEMA pkg_adm_catalogo;

-- Ítems del catálogo ec_cat_codigo, incluido el ítem "no definido".
CREATE FUNCTION pkg_adm_catalogo.prc_obt_items_catalogo(
    ec_cat_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_codigo, itc.itc_nombre, itc.itc_descripcion, itc.itc_guid
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = upper(ec_cat_codigo) AND itc.itc_estado = 'ACTIVO'
        ORDER BY itc.itc_nombre;
END
$$;

-- Lo mismo sin el ítem "no definido" (código ND o NODEFINIDO).
CREATE FUNCTION pkg_adm_catalogo.prc_obt_items_catalogo_sin_nd(
    ec_cat_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_codigo, itc.itc_nombre, itc.itc_descripcion, itc.itc_guid
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = upper(ec_cat_codigo) AND itc.itc_estado = 'ACTIVO'
          AND itc.itc_codigo NOT IN ('ND', 'NODEFINIDO')
        ORDER BY itc.itc_nombre;
END
$$;
