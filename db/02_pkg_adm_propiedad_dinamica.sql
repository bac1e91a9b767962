-- PKG_ADM_PROPIEDAD_DINAMICA: plantillas de propiedades dinámicas y sus valores
-- (PlantillaPropiedadDinamica(s), PropiedadDinamica(s) de Nucleo.BL; PlantillaPropiedadDinamicaDao,
-- PropiedadDinamicaDao de Nucleo.DalAdo). Los objetos de negocio y los DAO envían nombres distintos: cada
-- función toma ambos.
CREATE SCHEMA pkg_adm_propiedad_dinamica;

-- Inserta una plantilla; con en_id usa ese id. El tipo llega como en_plp_tipo_dato o en_plp_tipo,
-- la entidad como ec_plp_codigo_entidad o ec_plp_codigo_tabla; la versión inicial es la que envía
-- el objeto (en_plp_version_registro), si no 1.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_ins_plantilla_propiedad(
    en_id integer DEFAULT NULL,
    ec_plp_nombre text DEFAULT NULL,
    en_plp_tipo_dato integer DEFAULT NULL,
    en_plp_tipo integer DEFAULT NULL,
    ec_plp_codigo_entidad text DEFAULT NULL,
    ec_plp_codigo_tabla text DEFAULT NULL,
    ec_plp_valor_defecto text DEFAULT NULL,
    ec_plp_cod_catalogo text DEFAULT NULL,
    ec_plp_etiqueta text DEFAULT NULL,
    en_plp_version_registro integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tadm_plantilla_propiedad (plp_id, plp_nombre, plp_tipo_dato, plp_codigo_entidad, plp_valor_defecto,
                                          plp_cod_catalogo, plp_etiqueta, plp_version_registro)
    VALUES (coalesce(en_id, nextval('tadm_plantilla_propiedad_plp_id_seq')), ec_plp_nombre,
            coalesce(en_plp_tipo_dato, en_plp_tipo), coalesce(ec_plp_codigo_entidad, ec_plp_codigo_tabla),
            ec_plp_valor_defecto, ec_plp_cod_catalogo, ec_plp_etiqueta, coalesce(en_plp_version_registro, 1))
    RETURNING plp_id INTO sn_id;
END
$$;

-- Actualiza una plantilla si su versión es en_plp_version_registro (o en_version_registro) y
-- devuelve la nueva en en_plp_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_act_plantilla_propiedad(
    en_id integer DEFAULT NULL,
    ec_plp_nombre text DEFAULT NULL,
    en_plp_tipo_dato integer DEFAULT NULL,
    en_plp_tipo integer DEFAULT NULL,
    ec_plp_codigo_entidad text DEFAULT NULL,
    ec_plp_codigo_tabla text DEFAULT NULL,
    ec_plp_valor_defecto text DEFAULT NULL,
    ec_plp_cod_catalogo text DEFAULT NULL,
    ec_plp_etiqueta text DEFAULT NULL,
    INOUT en_plp_version_registro integer DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_plantilla_propiedad
    SET plp_nombre = ec_plp_nombre, plp_tipo_dato = coalesce(en_plp_tipo_dato, en_plp_tipo),
        plp_codigo_entidad = coalesce(ec_plp_codigo_entidad, ec_plp_codigo_tabla),
        plp_valor_defecto = ec_plp_valor_defecto, plp_cod_catalogo = ec_plp_cod_catalogo,
        plp_etiqueta = ec_plp_etiqueta, plp_version_registro = plp_version_registro + 1
    WHERE plp_id = en_id
      AND (coalesce(en_plp_version_registro, en_version_registro) IS NULL
           OR plp_version_registro = coalesce(en_plp_version_registro, en_version_registro))
    RETURNING plp_version_registro INTO en_plp_version_registro;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina una plantilla con sus valores; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_eli_plantilla_propiedad(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM tadm_plantilla_propiedad
                   WHERE plp_id = en_id
                     AND (en_version_registro IS NULL OR plp_version_registro = en_version_registro)) THEN
        sn_filas_afectadas := 0;
        RETURN;
    END IF;
    DELETE FROM tadm_propiedad_dinamica WHERE prd_plp_id = en_id;
    DELETE FROM tadm_plantilla_propiedad WHERE plp_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Una plantilla por id, con el código de su tipo de dato (itc_codigo); plp_tipo es plp_tipo_dato
-- con el nombre que lee el DAO.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_obt_plantilla_propiedad(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT plp.plp_id, plp.plp_nombre, plp.plp_tipo_dato, plp.plp_tipo_dato AS plp_tipo, plp.plp_codigo_entidad,
               plp.plp_valor_defecto, plp.plp_cod_catalogo, plp.plp_etiqueta, plp.plp_version_registro, tip.itc_codigo
        FROM tadm_plantilla_propiedad plp
        JOIN tadm_item_catalogo tip ON tip.itc_id = plp.plp_tipo_dato
        WHERE plp.plp_id = en_id;
END
$$;

-- Las plantillas de una entidad: por su código (ec_plp_codigo_entidad, el panel de Ambitos.aspx) o
-- por el id de su tabla en tadm_tabla (en_padre_id, el DAO); sin ninguno, todas.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_obt_plantillas_propiedad(
    ec_plp_codigo_entidad text DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT plp.plp_id, plp.plp_nombre, plp.plp_tipo_dato, plp.plp_tipo_dato AS plp_tipo, plp.plp_codigo_entidad,
               plp.plp_valor_defecto, plp.plp_cod_catalogo, plp.plp_etiqueta, plp.plp_version_registro, tip.itc_codigo
        FROM tadm_plantilla_propiedad plp
        JOIN tadm_item_catalogo tip ON tip.itc_id = plp.plp_tipo_dato
        WHERE (ec_plp_codigo_entidad IS NULL OR plp.plp_codigo_entidad = ec_plp_codigo_entidad)
          AND (en_padre_id IS NULL
               OR plp.plp_codigo_entidad = (SELECT tab.tab_nombre FROM tadm_tabla tab WHERE tab.tab_id = en_padre_id))
        ORDER BY plp.plp_id;
END
$$;

-- Inserta el valor de una plantilla (en_plp_id o plp_id) para un registro de su entidad
-- (en_prd_id_registro o en_padre_id); la versión inicial es la que envía el objeto, si no 1.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_ins_propiedad_dinamica(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    en_prd_id_registro integer DEFAULT NULL,
    en_plp_id integer DEFAULT NULL,
    plp_id integer DEFAULT NULL,
    ec_prd_valor text DEFAULT NULL,
    prd_valor text DEFAULT NULL,
    en_prd_version_registro integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tadm_propiedad_dinamica (prd_id, prd_plp_id, prd_id_registro, prd_valor, prd_version_registro)
    VALUES (coalesce(en_id, nextval('tadm_propiedad_dinamica_prd_id_seq')),
            coalesce(en_plp_id, prc_ins_propiedad_dinamica.plp_id), coalesce(en_prd_id_registro, en_padre_id),
            coalesce(ec_prd_valor, prc_ins_propiedad_dinamica.prd_valor), coalesce(en_prd_version_registro, 1))
    RETURNING prd_id INTO sn_id;
END
$$;

-- Actualiza un valor si su versión es en_prd_version_registro (o en_version_registro) y devuelve
-- la nueva en en_prd_version_registro; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_act_propiedad_dinamica(
    en_id integer DEFAULT NULL,
    en_plp_id integer DEFAULT NULL,
    plp_id integer DEFAULT NULL,
    ec_prd_valor text DEFAULT NULL,
    prd_valor text DEFAULT NULL,
    en_prd_id_registro integer DEFAULT NULL,
    INOUT en_prd_version_registro integer DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    en_sesion_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tadm_propiedad_dinamica
    SET prd_plp_id = coalesce(en_plp_id, prc_act_propiedad_dinamica.plp_id, prd_plp_id),
        prd_id_registro = coalesce(en_prd_id_registro, prd_id_registro),
        prd_valor = coalesce(ec_prd_valor, prc_act_propiedad_dinamica.prd_valor),
        prd_version_registro = prd_version_registro + 1
    WHERE prd_id = en_id
      AND (coalesce(en_prd_version_registro, en_version_registro) IS NULL
           OR prd_version_registro = coalesce(en_prd_version_registro, en_version_registro))
    RETURNING prd_version_registro INTO en_prd_version_registro;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Elimina un valor; sn_filas_afectadas 0 = concurrencia.
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_eli_propiedad_dinamica(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tadm_propiedad_dinamica
    WHERE prd_id = en_id AND (en_version_registro IS NULL OR prd_version_registro = en_version_registro);
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- Los valores de un registro (en_id_registro, PropiedadDinamicas); sin él, todos (el DAO).
CREATE FUNCTION pkg_adm_propiedad_dinamica.prc_obt_propiedades_dinamicas(
    en_id_registro integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT prd.prd_id, prd.prd_plp_id AS plp_id, prd.prd_valor, prd.prd_id_registro, prd.prd_version_registro
        FROM tadm_propiedad_dinamica prd
        WHERE en_id_registro IS NULL OR prd.prd_id_registro = en_id_registro
        ORDER BY prd.prd_id;
END
$$;
