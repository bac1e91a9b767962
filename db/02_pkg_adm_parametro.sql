-- PKG_ADM_PARAMETRO: parámetros del sistema (ParametroDao, ParametroNewDao).
CREATE SCHEMA pkg_adm_parametro;

-- Uso interno: el parámetro con los nombres de su categoría y de su tipo de dato.
CREATE VIEW pkg_adm_parametro.vw_parametro AS
    SELECT par.par_id, par.par_codigo, par.par_nombre, par.par_descripcion, par.par_valor,
           coalesce(par.par_tipo_dato_id, 0) AS par_tipo_dato_id, par.par_editable,
           coalesce(par.par_categoria_id, 0) AS par_categoria_id, cat.itc_nombre AS categoria, tip.itc_nombre AS tipo_dato
    FROM tadm_parametro par
    LEFT JOIN tadm_item_catalogo cat ON cat.itc_id = par.par_categoria_id
    LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = par.par_tipo_dato_id;

CREATE FUNCTION pkg_adm_parametro.prc_ins_parametro(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    en_id_tipo_dato integer DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    ec_editable text DEFAULT NULL,
    en_id_categoria integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tadm_parametro (par_id, par_codigo, par_nombre, par_descripcion, par_tipo_dato_id, par_valor,
                                par_editable, par_categoria_id)
    VALUES (coalesce(en_id, nextval('tadm_parametro_par_id_seq')), ec_codigo, ec_nombre, ec_descripcion,
            nullif(en_id_tipo_dato, 0), ec_valor, coalesce(ec_editable, 'S'), nullif(en_id_categoria, 0))
    RETURNING par_id INTO sn_id;
END
$$;

CREATE FUNCTION pkg_adm_parametro.prc_act_parametro(
    en_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    en_id_tipo_dato integer DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    ec_editable text DEFAULT NULL,
    en_id_categoria integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_parametro
    SET par_codigo = ec_codigo, par_nombre = ec_nombre, par_descripcion = ec_descripcion,
        par_tipo_dato_id = nullif(en_id_tipo_dato, 0), par_valor = ec_valor,
        par_editable = coalesce(ec_editable, par_editable), par_categoria_id = nullif(en_id_categoria, 0)
    WHERE par_id = en_id;
END
$$;

CREATE FUNCTION pkg_adm_parametro.prc_eli_parametro(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tadm_parametro WHERE par_id = en_id;
END
$$;

-- Un parámetro por id (en_id o en_padre_id) o por código (ec_codigo).
CREATE FUNCTION pkg_adm_parametro.prc_obt_parametro(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_adm_parametro.vw_parametro
        WHERE par_id = coalesce(en_id, en_padre_id) OR par_codigo = ec_codigo;
END
$$;

CREATE FUNCTION pkg_adm_parametro.prc_obt_parametros(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT * FROM pkg_adm_parametro.vw_parametro ORDER BY par_codigo;
END
$$;
