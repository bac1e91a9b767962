-- PKG_ADM_TABLA: columnas de las tablas con su atributo extendido (AtributoConfiguracion).

CREATE SCHEMA pkg_adm_tabla;

-- Uso interno: el atributo extendido de las columnas que cumplen el filtro.
CREATE FUNCTION pkg_adm_tabla.fn_columnas(ec_tabla text, ec_nombre text, en_id integer)
RETURNS TABLE (cae_id integer, col_id integer, col_nombre text, tab_id integer, tab_nombre text,
               cae_descripcion text, gfu_id integer, reg_id integer, cae_etiqueta text, cae_orden integer,
               reg_nombre text)
LANGUAGE sql AS $$
    SELECT cae.cae_id, col.col_id, col.col_nombre, tab.tab_id, tab.tab_nombre, cae.cae_descripcion, cae.cae_gfu_id,
           coalesce(cae.cae_reg_id, 0), cae.cae_etiqueta, cae.cae_orden, NULL::text
    FROM tadm_campo_extendido cae
    JOIN tadm_columna col ON col.col_id = cae.cae_col_id
    JOIN tadm_tabla tab ON tab.tab_id = col.col_tab_id
    WHERE (en_id IS NULL OR cae.cae_id = en_id)
      AND (ec_tabla IS NULL OR upper(tab.tab_nombre) = upper(ec_tabla))
      AND (ec_nombre IS NULL OR upper(col.col_nombre) = upper(ec_nombre));
$$;

-- El atributo extendido de la columna ec_nombre de la tabla ec_tabla.
CREATE FUNCTION pkg_adm_tabla.prc_obt_columna_por_nombre(
    ec_tabla text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT * FROM pkg_adm_tabla.fn_columnas(ec_tabla, ec_nombre, NULL);
END
$$;

-- El atributo extendido de id en_id.
CREATE FUNCTION pkg_adm_tabla.prc_obt_columna_por_id(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT * FROM pkg_adm_tabla.fn_columnas(NULL, NULL, en_id);
END
$$;
