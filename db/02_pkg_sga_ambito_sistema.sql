-- PKG_SGA_AMBITO_SISTEMA: ámbitos de las actividades de servicio (ServicioActividadAmbitoDao) y
-- los valores que puede tomar un ámbito (AmbitoGenericDao).
CREATE SCHEMA pkg_sga_ambito_sistema;

-- Ámbitos de la actividad de servicio en_servicio_id, con su variable, control y tipo.
CREATE FUNCTION pkg_sga_ambito_sistema.prc_obt_ambito_sistema(
    en_servicio_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT asi.asi_id, vne.vne_id, vne.vne_codigo, vne.vne_nombre, cui.cui_codigo, vne.vne_origen_dato,
               tam.itc_codigo, asi.asi_tipo_ambito
        FROM tsga_ambito_sistema asi
        JOIN tsga_variable_negocio vne ON vne.vne_id = asi.asi_vne_id
        JOIN tsga_control_usuario cui ON cui.cui_id = vne.vne_cui_id
        JOIN tadm_item_catalogo tam ON tam.itc_id = asi.asi_tipo_ambito
        WHERE asi.asi_ase_id = en_servicio_id
        ORDER BY asi.asi_id;
END
$$;

-- Valores que puede tomar un ámbito (AmbitoGenericDao): los ítems del catálogo cuyo código es
-- ec_origen_dato o, si no hay tal catálogo, las filas de la tabla así nombrada (su id, código y
-- nombre son las columnas <prefijo>_id, _codigo y _nombre de su clave primaria <prefijo>_id);
-- ninguno si no tiene origen.
CREATE FUNCTION pkg_sga_ambito_sistema.prc_obt_ambito_generico(
    ec_origen_dato text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
DECLARE
    prefijo text;
BEGIN
    IF EXISTS (SELECT 1 FROM tadm_catalogo WHERE cat_codigo = ec_origen_dato) THEN
        OPEN sq_resultados FOR
            SELECT itc.itc_id AS amb_id, itc.itc_codigo AS amb_codigo, itc.itc_nombre AS amb_nombre
            FROM tadm_item_catalogo itc
            JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
            WHERE cat.cat_codigo = ec_origen_dato
            ORDER BY itc.itc_nombre;
        RETURN;
    END IF;
    SELECT left(att.attname, -3) INTO prefijo
    FROM pg_constraint con
    JOIN pg_attribute att ON att.attrelid = con.conrelid AND att.attnum = con.conkey[1]
    WHERE con.contype = 'p' AND con.conrelid = to_regclass(lower(nullif(ec_origen_dato, '')))
      AND att.attname LIKE '%\_id';
    IF prefijo IS NULL THEN
        OPEN sq_resultados FOR SELECT NULL::integer AS amb_id, NULL::text AS amb_codigo, NULL::text AS amb_nombre
                               WHERE false;
        RETURN;
    END IF;
    OPEN sq_resultados FOR EXECUTE format(
        'SELECT %1$I AS amb_id, %2$I::text AS amb_codigo, %3$I::text AS amb_nombre FROM %4$I ORDER BY 3',
        prefijo || '_id', prefijo || '_codigo', prefijo || '_nombre', lower(ec_origen_dato));
END
$$;
