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
