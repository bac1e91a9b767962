-- PKG_SGA_IMPEDIMENTO: impedimentos de un ente (VerificarImpedimentosFinancierosDao).
CREATE SCHEMA pkg_sga_impedimento;

-- Cuántos impedimentos financieros activos tiene el ente en_ent_id.
CREATE FUNCTION pkg_sga_impedimento.prc_vrf_imp_finacieros(
    en_ent_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE sql AS $$
    SELECT count(*)::integer FROM tsga_impedimento
    WHERE imp_ent_id = en_ent_id AND imp_financiero = 'S' AND imp_activo = 'S'
$$;
