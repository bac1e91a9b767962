-- PKG_ADM_SECUENCIA: siguiente valor de una secuencia por su nombre (GetSecuenciaDao),
-- p. ej. SSGA_EDIFICIO o SSGA_AULA.
CREATE SCHEMA pkg_adm_secuencia;

CREATE FUNCTION pkg_adm_secuencia.prc_obt_secuencia(
    ec_nombre text DEFAULT NULL,
    OUT sn_secuencia_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    sn_secuencia_id := nextval(quote_ident(lower(ec_nombre)));
END
$$;
