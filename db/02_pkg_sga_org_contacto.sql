-- PKG_SGA_ORG_CONTACTO: contactos de las organizaciones y sus datos (OrganizacionContactoList,
-- OrganizacionContactoDao, OrganizacionContactoEmailDao, OrganizacionContactoIdentificacionList,
-- OrganizacionContactoTelefonoList).
CREATE SCHEMA pkg_sga_org_contacto;

-- Los contactos de la organización en_orc_organizacion con su nombre y cargo.
CREATE FUNCTION pkg_sga_org_contacto.prc_obt_org_contactos(
    en_orc_organizacion integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT orc.orc_id, concat_ws(' ', per.per_primer_nombre, per.per_segundo_nombre, per.per_primer_apellido,
                                     per.per_segundo_apellido) AS per_nombre, orc.cnt_cargo AS orc_cargo
        FROM tsga_contacto orc
        JOIN tsga_persona per ON per.ent_id = orc.orc_ent_id
        WHERE orc.orc_org_id = en_orc_organizacion
        ORDER BY orc.orc_id;
END
$$;

-- Todos los contactos, por nombre.
CREATE FUNCTION pkg_sga_org_contacto.prc_obt_org_contactos_lookup(
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT orc.orc_id, concat_ws(' ', per.per_primer_apellido, per.per_segundo_apellido, per.per_primer_nombre,
                                     per.per_segundo_nombre) AS per_nombre
        FROM tsga_contacto orc
        JOIN tsga_persona per ON per.ent_id = orc.orc_ent_id
        ORDER BY 2;
END
$$;

-- La identificación (y su tipo) de la persona del contacto en_orc_id.
CREATE FUNCTION pkg_sga_org_contacto.prc_obt_org_contacto_identi(
    en_orc_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT orc.orc_id, tip.itc_nombre, per.ent_identificacion
        FROM tsga_contacto orc
        JOIN tsga_persona per ON per.ent_id = orc.orc_ent_id
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = per.ent_identificacion_tipo_id
        WHERE orc.orc_id = en_orc_id;
END
$$;

-- Los teléfonos de la persona del contacto en_orc_id.
CREATE FUNCTION pkg_sga_org_contacto.prc_obt_org_contacto_telefono(
    en_orc_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT tel.tel_id, tel.tel_numero_usuario,
               concat('+', tel.tel_codigo_pais, ' ', tel.tel_codigo_local, ' ', tel.tel_numero_usuario) AS telefono,
               tip.itc_nombre, tel.tel_codigo_pais, tel.tel_codigo_local, tel.tel_extension
        FROM tsga_contacto orc
        JOIN tsga_telefono tel ON tel.tel_ent_id = orc.orc_ent_id
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = tel.tel_tipo
        WHERE orc.orc_id = en_orc_id
        ORDER BY tel.tel_id;
END
$$;

-- Los correos de la persona del contacto en_orc_id.
CREATE FUNCTION pkg_sga_org_contacto.prc_obt_org_contacto_emails(
    en_orc_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT cel.cel_id, cel.cel_mail, tip.itc_nombre
        FROM tsga_contacto orc
        JOIN tsga_correo_electronico cel ON cel.cel_ent_id = orc.orc_ent_id
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = cel.cel_tipo
        WHERE orc.orc_id = en_orc_id
        ORDER BY cel.cel_id;
END
$$;
