-- PKG_SGA_SISTEMA: sistemas que usan la seguridad (SistemaDao).
CREATE SCHEMA pkg_sga_sistema;

CREATE FUNCTION pkg_sga_sistema.prc_list_sistemas(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sis_id, sis_nombre, sis_codigo, sis_descripcion, sis_version_software, sis_guid
        FROM tsga_sistema ORDER BY sis_nombre;
END
$$;

-- Un sistema por id (en_id o en_padre_id), por guid (ec_guid) o por código (ec_codigo).
CREATE FUNCTION pkg_sga_sistema.prc_obt_sistema(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    ec_guid text DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT sis_id, sis_nombre, sis_codigo, sis_descripcion, sis_version_software, sis_guid
        FROM tsga_sistema
        WHERE sis_id = coalesce(en_id, en_padre_id) OR sis_guid = upper(ec_guid) OR sis_codigo = ec_codigo;
END
$$;
