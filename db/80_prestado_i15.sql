-- Prestado por el issue 15 hasta que sus dueños lleguen a main (se borra entonces).
-- De issue 12: las plantillas de propiedades dinámicas de una entidad (tipo de dato del catálogo
-- ATRTIPODAT); sus dos plantillas de estudiantes van en 90_datos.sql, tras el catálogo.
CREATE TABLE IF NOT EXISTS tadm_plantilla_propiedad (
    plp_id               serial PRIMARY KEY,
    plp_nombre           text NOT NULL,
    plp_tipo_dato        integer NOT NULL REFERENCES tadm_item_catalogo,
    plp_codigo_entidad   text NOT NULL,
    plp_valor_defecto    text,
    plp_cod_catalogo     text,
    plp_etiqueta         text,
    plp_version_registro integer NOT NULL DEFAULT 1
);

CREATE SCHEMA IF NOT EXISTS pkg_adm_propiedad_dinamica;

CREATE OR REPLACE FUNCTION pkg_adm_propiedad_dinamica.prc_obt_plantillas_propiedad(
    ec_plp_codigo_entidad text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT plp.plp_id, plp.plp_nombre, plp.plp_tipo_dato, plp.plp_codigo_entidad, plp.plp_valor_defecto,
               plp.plp_cod_catalogo, plp.plp_etiqueta, plp.plp_version_registro, tip.itc_codigo
        FROM tadm_plantilla_propiedad plp
        JOIN tadm_item_catalogo tip ON tip.itc_id = plp.plp_tipo_dato
        WHERE plp.plp_codigo_entidad = ec_plp_codigo_entidad
        ORDER BY plp.plp_id;
END
$$;
