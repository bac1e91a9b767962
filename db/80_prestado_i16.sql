-- Del issue 12 (organizaciones): lo que leen las resoluciones y el ente emisor de un programa.
CREATE TABLE IF NOT EXISTS tsga_organizacion (
    ent_id               serial PRIMARY KEY,
    org_nombre_comercial text NOT NULL,
    org_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
INSERT INTO tsga_organizacion (org_nombre_comercial) VALUES ('Consejo de Educación Superior');

-- Del issue 10 (PKG_SGA_UTIL, PKG_ADM_SISTEMA): la verificación de código duplicado (excluye la
-- fila en_id) y la fecha del sistema.
CREATE OR REPLACE FUNCTION pkg_sga_util.prc_obt_verificar_codigo(
    ec_tabla text DEFAULT NULL,
    ec_columna_pk text DEFAULT NULL,
    ec_columna text DEFAULT NULL,
    en_id integer DEFAULT NULL,
    ec_valor text DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('SELECT count(*) FROM %I WHERE %I::text = $1 AND %I <> $2', lower(ec_tabla), lower(ec_columna),
                   lower(ec_columna_pk))
        INTO sn_resultado USING ec_valor, coalesce(en_id, 0);
END
$$;

CREATE SCHEMA IF NOT EXISTS pkg_adm_sistema;
CREATE OR REPLACE FUNCTION pkg_adm_sistema.prc_obt_fecha_hora_sistema(
    OUT sf_fecha_hora timestamp)
LANGUAGE sql AS $$
    SELECT localtimestamp;
$$;
