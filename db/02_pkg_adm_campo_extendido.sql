-- PKG_ADM_CAMPO_EXTENDIDO: atributos extendidos y su orden dentro de su grupo de datos
-- (AtributoConfiguracion, AtributoUbicaciones, AtributoUbicacion).
CREATE SCHEMA pkg_adm_campo_extendido;

-- Inserta el atributo extendido de la columna en_columna_id; sn_cae_id es su id.
CREATE FUNCTION pkg_adm_campo_extendido.prc_ins_campo_extendido(
    en_columna_id integer DEFAULT NULL,
    en_gfu_id integer DEFAULT NULL,
    en_reg_id integer DEFAULT NULL,
    ec_cae_etiqueta text DEFAULT NULL,
    ec_cae_descripcion text DEFAULT NULL,
    en_cae_orden integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL,
    OUT sn_cae_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tadm_campo_extendido (cae_col_id, cae_gfu_id, cae_reg_id, cae_etiqueta, cae_descripcion, cae_orden,
                                      cae_ses_id)
    VALUES (en_columna_id, en_gfu_id, en_reg_id, ec_cae_etiqueta, ec_cae_descripcion, en_cae_orden, en_sesion_id)
    RETURNING cae_id INTO sn_cae_id;
END
$$;

-- Actualiza el atributo extendido en_cae_id.
CREATE FUNCTION pkg_adm_campo_extendido.prc_act_campo_extendido(
    en_cae_id integer DEFAULT NULL,
    en_orden integer DEFAULT NULL,
    en_grupo_id integer DEFAULT NULL,
    ec_etiqueta text DEFAULT NULL,
    en_regla_id integer DEFAULT NULL,
    ec_descripcion text DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_campo_extendido
    SET cae_orden = en_orden, cae_gfu_id = en_grupo_id, cae_etiqueta = ec_etiqueta, cae_reg_id = en_regla_id,
        cae_descripcion = ec_descripcion, cae_ses_id = en_sesion_id
    WHERE cae_id = en_cae_id;
END
$$;

-- Elimina un atributo extendido por id (en_id) o por tabla y columna (ec_tabla, ec_nombre).
CREATE FUNCTION pkg_adm_campo_extendido.prc_eli_campo_extendido(
    en_id integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL,
    ec_tabla text DEFAULT NULL,
    ec_nombre text DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tadm_campo_extendido
    WHERE cae_id = en_id
       OR cae_id IN (SELECT c.cae_id FROM pkg_adm_tabla.fn_columnas(ec_tabla, ec_nombre, NULL) c
                     WHERE ec_tabla IS NOT NULL AND ec_nombre IS NOT NULL);
END
$$;

-- Cuántos atributos extendidos tiene ya la columna en_columna en el grupo en_grupo (0 o nulo: en cualquiera).
CREATE FUNCTION pkg_adm_campo_extendido.prc_existe_campo_extendido(
    en_grupo integer DEFAULT NULL,
    en_columna integer DEFAULT NULL,
    OUT sn_existe integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_existe FROM tadm_campo_extendido
    WHERE cae_col_id = en_columna AND (coalesce(en_grupo, 0) = 0 OR cae_gfu_id = en_grupo);
END
$$;

-- Los atributos del grupo en_grupo_id con su orden.
CREATE FUNCTION pkg_adm_campo_extendido.prc_obt_ubicaciones(
    en_grupo_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cae_id, cae_orden FROM tadm_campo_extendido WHERE cae_gfu_id = en_grupo_id ORDER BY cae_orden;
END
$$;

-- Cambia el orden del atributo en_cae_id.
CREATE FUNCTION pkg_adm_campo_extendido.prc_act_ubicacion(
    en_cae_id integer DEFAULT NULL,
    en_orden integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_campo_extendido SET cae_orden = en_orden, cae_ses_id = en_sesion_id WHERE cae_id = en_cae_id;
END
$$;
