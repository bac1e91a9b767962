-- PKG_SGA_ESTRUCTURA_ORGANI: estructura orgánica (OrganicoEstructuralDao).
CREATE SCHEMA pkg_sga_estructura_organi;

-- Cuántos cargos del tipo en_tipo_cargo hay con el mismo área, unidad operativa, nivel, modalidad
-- y programa (nulos iguales a nulos) (OrganicoEstructuralCmd: ya existe si es mayor que 0).
CREATE FUNCTION pkg_sga_estructura_organi.prc_vrf_estruc_organ(
    en_tipo_cargo integer DEFAULT NULL,
    en_eso_area integer DEFAULT NULL,
    en_uop_id integer DEFAULT NULL,
    en_nac_id integer DEFAULT NULL,
    en_mod_id integer DEFAULT NULL,
    en_pra_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT count(*) INTO sn_resultado
    FROM tsga_estructura_organi
    WHERE eso_tipo_cargo = en_tipo_cargo
      AND eso_area IS NOT DISTINCT FROM en_eso_area
      AND eso_uop_id IS NOT DISTINCT FROM en_uop_id
      AND eso_nac_id IS NOT DISTINCT FROM en_nac_id
      AND eso_mod_id IS NOT DISTINCT FROM en_mod_id
      AND eso_pra_id IS NOT DISTINCT FROM en_pra_id;
END
$$;
