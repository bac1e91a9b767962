-- PKG_SEG_MENU_ITEM: ítems de menú que un usuario puede abrir (MenuItemDao).
CREATE SCHEMA pkg_seg_menu_item;

-- Los ítems del menú del usuario en_id: los que no abren una funcionalidad y los de las
-- funcionalidades sobre las que el usuario (o, con en_rol_id, ese rol suyo) tiene un permiso
-- autorizado; ec_codigo filtra por el código del menú (vacío no filtra).
CREATE FUNCTION pkg_seg_menu_item.prc_obt_menu_items_usu(
    en_id integer DEFAULT NULL,
    en_rol_id integer DEFAULT NULL,
    ec_codigo text DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT mit.mit_id, mit.mit_nombre, coalesce(mit.mit_padre_id, 0) AS mit_padre_id, tip.itc_nombre,
               coalesce(mit.mit_men_id, 0) AS mit_men_id, mit.mit_nombre_icono, mit.mit_descripcion,
               mit.mit_parametro, mit.mit_codigo, coalesce(mit.trx_id, 0) AS trx_id, trx.trx_url, trx.trx_url_ayuda,
               trx.trx_codigo_funcionalidad
        FROM tseg_menu_item mit
        LEFT JOIN tadm_item_catalogo tip ON tip.itc_id = mit.mit_tipo
        LEFT JOIN tseg_funcionalidad trx ON trx.trx_id = mit.trx_id
        WHERE (coalesce(ec_codigo, '') = '' OR mit.mit_codigo = ec_codigo)
          AND (mit.trx_id IS NULL
               OR mit.trx_id IN (SELECT prm.trx_id FROM pkg_seg_permiso.vw_permiso prm
                                 WHERE prm.prm_autorizado = 'S'
                                   AND (prm.ent_id = en_id
                                        OR prm.rol_id IN (SELECT uro.rol_id FROM tseg_usuario_rol uro
                                                          WHERE uro.ent_id = en_id
                                                            AND (coalesce(en_rol_id, 0) = 0 OR uro.rol_id = en_rol_id)))))
        ORDER BY mit.mit_padre_id NULLS FIRST, mit.mit_id;
END
$$;
