-- PKG_ADM_CATALOGO: catálogos y sus ítems (CatalogoLookupDao, CatalogoDao, CatalogoItemDao,
-- GetIdItemDao, GetItemCodigoDao, SyLookupJerarquicoDao y las listas de consulta de Nucleo.BL).
CREATE SCHEMA pkg_adm_catalogo;

-- Ítems del catálogo ec_cat_codigo, incluido el ítem "no definido".
CREATE FUNCTION pkg_adm_catalogo.prc_obt_items_catalogo(
    ec_cat_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_codigo, itc.itc_nombre, itc.itc_descripcion, itc.itc_guid,
               coalesce(itc.itc_id_padre, 0) AS itc_id_padre, itc.itc_estado, itc.itc_localidad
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
        SELECT itc.itc_id, itc.itc_codigo, itc.itc_nombre, itc.itc_descripcion, itc.itc_guid,
               coalesce(itc.itc_id_padre, 0) AS itc_id_padre, itc.itc_estado, itc.itc_localidad
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = upper(ec_cat_codigo) AND itc.itc_estado = 'ACTIVO'
          AND itc.itc_codigo NOT IN ('ND', 'NODEFINIDO')
        ORDER BY itc.itc_nombre;
END
$$;

-- Ítems activos del catálogo ec_cat_codigo cuyo ítem padre es en_itc_id_padre (provincias de un
-- país, cantones de una provincia, ...).
CREATE FUNCTION pkg_adm_catalogo.prc_obt_items_por_jerarquia(
    ec_cat_codigo text DEFAULT NULL,
    en_itc_id_padre integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_codigo, itc.itc_nombre, itc.itc_descripcion, itc.itc_guid
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = upper(ec_cat_codigo) AND itc.itc_id_padre = en_itc_id_padre
          AND itc.itc_estado = 'ACTIVO'
        ORDER BY itc.itc_nombre;
END
$$;

-- Ítems del catálogo ec_cat_codigo con el nombre y el id de su ítem padre.
CREATE FUNCTION pkg_adm_catalogo.prc_list_catalogo_jerarquico(
    ec_cat_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_nombre, coalesce(pad.itc_nombre, '') AS padre_nombre,
               coalesce(pad.itc_id, 0) AS padre_id
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        LEFT JOIN tadm_item_catalogo pad ON pad.itc_id = itc.itc_id_padre
        WHERE cat.cat_codigo = upper(ec_cat_codigo) AND itc.itc_estado = 'ACTIVO'
        ORDER BY pad.itc_nombre, itc.itc_nombre;
END
$$;

-- Id del ítem ec_itc_codigo del catálogo ec_cat_codigo (de cualquier catálogo si no se da);
-- null si no existe.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_itc_id(
    ec_itc_codigo text DEFAULT NULL,
    ec_cat_codigo text DEFAULT NULL,
    OUT sn_itc_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT itc.itc_id INTO sn_itc_id
    FROM tadm_item_catalogo itc
    JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
    WHERE itc.itc_codigo = ec_itc_codigo
      AND (coalesce(ec_cat_codigo, '') = '' OR cat.cat_codigo = upper(ec_cat_codigo))
    ORDER BY itc.itc_id
    LIMIT 1;
END
$$;

-- Código y nombre del ítem en_id.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_item_por_id(
    en_id integer DEFAULT NULL,
    ec_info_contenida text DEFAULT NULL,
    OUT sc_nombre text,
    OUT sc_codigo text)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT itc.itc_nombre, itc.itc_codigo INTO sc_nombre, sc_codigo
    FROM tadm_item_catalogo itc
    WHERE itc.itc_id = en_id;
END
$$;

-- Nombre del ítem en_id.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_item_nombre_por_id(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_nombre FROM tadm_item_catalogo itc WHERE itc.itc_id = en_id;
END
$$;

-- Niveles educativos (NivelEducativoDao): los ítems del catálogo de niveles de instrucción.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_niveles_educativos(
    ec_cat_codigo text DEFAULT 'NIVINSTRUCCION',
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    sq_resultados := pkg_adm_catalogo.prc_obt_items_catalogo_sin_nd(ec_cat_codigo);
END
$$;

-- Catálogo por id o por código, con el código y el nombre de su catálogo padre.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_catalogo(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cat.cat_id, cat.cat_codigo, cat.cat_nombre, cat.cat_descripcion, cat.cat_editable, cat.cat_estado,
               cat.cat_empresa, cat.cat_padre, cat.cat_cache_timeout, pad.cat_codigo AS codigo_padre,
               pad.cat_nombre AS nombre_padre
        FROM tadm_catalogo cat
        LEFT JOIN tadm_catalogo pad ON pad.cat_id = cat.cat_padre
        WHERE cat.cat_id = en_id OR cat.cat_codigo = upper(ec_codigo);
END
$$;

-- Catálogos hijos de en_padre_id, el catálogo en_id, o los que cumplen código, nombre y estado
-- (contienen el texto dado), filas en_desde..en_hasta (todas si en_hasta es 0) y su total.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_catalogos_criteria(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_cat_codigo text DEFAULT NULL,
    ec_cat_nombre text DEFAULT NULL,
    ec_cat_estado text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultados refcursor,
    OUT sq_resultado refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_total_registros
    FROM tadm_catalogo cat
    WHERE (en_padre_id IS NULL OR cat.cat_padre = en_padre_id)
      AND (en_id IS NULL OR cat.cat_id = en_id)
      AND (coalesce(ec_cat_codigo, '') = '' OR cat.cat_codigo ILIKE '%' || ec_cat_codigo || '%')
      AND (coalesce(ec_cat_nombre, '') = '' OR cat.cat_nombre ILIKE '%' || ec_cat_nombre || '%')
      AND (coalesce(ec_cat_estado, '') = '' OR cat.cat_estado = upper(ec_cat_estado));
    OPEN sq_resultados FOR
        SELECT cat.cat_id, cat.cat_padre, cat.cat_codigo, cat.cat_nombre, cat.cat_descripcion, cat.cat_editable,
               cat.cat_estado
        FROM tadm_catalogo cat
        WHERE (en_padre_id IS NULL OR cat.cat_padre = en_padre_id)
          AND (en_id IS NULL OR cat.cat_id = en_id)
          AND (coalesce(ec_cat_codigo, '') = '' OR cat.cat_codigo ILIKE '%' || ec_cat_codigo || '%')
          AND (coalesce(ec_cat_nombre, '') = '' OR cat.cat_nombre ILIKE '%' || ec_cat_nombre || '%')
          AND (coalesce(ec_cat_estado, '') = '' OR cat.cat_estado = upper(ec_cat_estado))
        ORDER BY cat.cat_codigo
        OFFSET greatest(coalesce(en_desde, 1), 1) - 1
        LIMIT CASE WHEN coalesce(en_hasta, 0) = 0 THEN NULL ELSE en_hasta - greatest(coalesce(en_desde, 1), 1) + 1 END;
    sq_resultado := sq_resultados;
END
$$;

-- Página en_desde..en_hasta de los catálogos cuyo código contiene ec_cat_codigo, con su total.
CREATE FUNCTION pkg_adm_catalogo.prc_obt_catalogo_pag(
    ec_cat_codigo text DEFAULT NULL,
    en_desde integer DEFAULT NULL,
    en_hasta integer DEFAULT NULL,
    OUT sn_total_registros integer,
    OUT sq_resultado refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT r.sn_total_registros, r.sq_resultado INTO sn_total_registros, sq_resultado
    FROM pkg_adm_catalogo.prc_obt_catalogos_criteria(ec_cat_codigo => ec_cat_codigo, en_desde => en_desde,
                                                     en_hasta => en_hasta) r;
END
$$;

-- Inserta un catálogo (con en_id usa ese id); sn_id y sn_id_catalogo devuelven su id.
CREATE FUNCTION pkg_adm_catalogo.prc_ins_catalogo(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    ec_editable text DEFAULT NULL,
    ec_estado text DEFAULT NULL,
    en_empresa integer DEFAULT NULL,
    en_padre integer DEFAULT NULL,
    en_cache_timeout integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer,
    OUT sn_id_catalogo integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tadm_catalogo (cat_id, cat_codigo, cat_nombre, cat_descripcion, cat_editable, cat_estado,
                               cat_empresa, cat_padre, cat_cache_timeout)
    VALUES (coalesce(en_id, nextval('tadm_catalogo_cat_id_seq')), upper(ec_codigo), ec_nombre, ec_descripcion,
            coalesce(ec_editable, 'S'), coalesce(ec_estado, 'ACTIVO'), coalesce(en_empresa, 1), nullif(en_padre, 0),
            coalesce(en_cache_timeout, 0))
    RETURNING cat_id INTO sn_id;
    sn_id_catalogo := sn_id;
END
$$;

-- Actualiza el catálogo en_id.
CREATE FUNCTION pkg_adm_catalogo.prc_act_catalogo(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    ec_editable text DEFAULT NULL,
    ec_estado text DEFAULT NULL,
    en_empresa integer DEFAULT NULL,
    en_padre integer DEFAULT NULL,
    en_cache_timeout integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id_catalogo integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_catalogo
    SET cat_codigo = upper(ec_codigo), cat_nombre = ec_nombre, cat_descripcion = ec_descripcion,
        cat_editable = coalesce(ec_editable, 'S'), cat_estado = coalesce(ec_estado, 'ACTIVO'),
        cat_empresa = coalesce(en_empresa, 1), cat_padre = nullif(en_padre, 0),
        cat_cache_timeout = coalesce(en_cache_timeout, 0)
    WHERE cat_id = en_id;
    sn_id_catalogo := en_id;
END
$$;

-- Elimina el catálogo en_id con sus ítems; si algún ítem está en uso, la clave foránea lo impide.
CREATE FUNCTION pkg_adm_catalogo.prc_eli_catalogo(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tadm_item_catalogo WHERE itc_cat_id = en_id;
    DELETE FROM tadm_catalogo WHERE cat_id = en_id;
END
$$;

-- Ítems del catálogo en_padre_id, activos o no, con el código de su catálogo (CatalogoItems).
CREATE FUNCTION pkg_adm_catalogo.prc_obt_items_por_catalogo(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT itc.itc_id, itc.itc_cat_id, itc.itc_id_padre, itc.itc_codigo, itc.itc_nombre, itc.itc_descripcion,
               itc.itc_estado, itc.itc_localidad, cat.cat_codigo
        FROM tadm_item_catalogo itc
        JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE itc.itc_cat_id = en_padre_id
        ORDER BY itc.itc_codigo;
END
$$;

-- Inserta un ítem en el catálogo en_padre_id (con en_id usa ese id); el código es único en el catálogo.
CREATE FUNCTION pkg_adm_catalogo.prc_ins_item_catalogo(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_itc_id_padre integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    ec_estado text DEFAULT NULL,
    ec_localidad text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tadm_item_catalogo (itc_id, itc_cat_id, itc_id_padre, itc_codigo, itc_nombre, itc_descripcion,
                                    itc_estado, itc_localidad)
    VALUES (coalesce(en_id, nextval('tadm_item_catalogo_itc_id_seq')), en_padre_id, nullif(en_itc_id_padre, 0),
            ec_codigo, ec_nombre, ec_descripcion, coalesce(ec_estado, 'ACTIVO'), ec_localidad)
    RETURNING itc_id INTO sn_id;
END
$$;

-- Actualiza el ítem en_id.
CREATE FUNCTION pkg_adm_catalogo.prc_act_item_catalogo(
    en_id integer DEFAULT NULL,
    en_itc_id_padre integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    ec_estado text DEFAULT NULL,
    ec_localidad text DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_item_catalogo
    SET itc_id_padre = nullif(en_itc_id_padre, 0), itc_codigo = ec_codigo, itc_nombre = ec_nombre,
        itc_descripcion = ec_descripcion, itc_estado = coalesce(ec_estado, 'ACTIVO'), itc_localidad = ec_localidad
    WHERE itc_id = en_id;
END
$$;

-- Elimina el ítem en_id.
CREATE FUNCTION pkg_adm_catalogo.prc_eli_item_catalogo(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tadm_item_catalogo WHERE itc_id = en_id;
END
$$;
