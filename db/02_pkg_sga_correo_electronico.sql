-- PKG_SGA_CORREO_ELECTRONICO: correos de un ente con su tipo (PersonaCorreoList).
CREATE SCHEMA pkg_sga_correo_electronico;

-- Los correos del ente en_padre_id.
CREATE FUNCTION pkg_sga_correo_electronico.prc_obt_correo_elec_ente(
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cel.cel_id, cel.cel_mail, coalesce(cel.cel_tipo, 0) AS cel_tipo, tip.itc_nombre AS "TipoCorreoNombre",
               cel.cel_guid AS guid, tip.itc_guid AS "TipoCorreoGuid"
        FROM tsga_correo_electronico cel
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = cel.cel_tipo
        WHERE cel.cel_ent_id = en_padre_id
        ORDER BY cel.cel_id;
END
$$;
