-- ILOG: publicaciones de los conjuntos de reglas (PublicacionList, PublicacionInfo, RuleSet,
-- RuleSetProperties de Infrastructure.BusinessRules.Ilog). Sin cursor: las funciones devuelven sus filas.

-- Las publicaciones de un flujo.
CREATE FUNCTION ilog.prc_obt_publicaciones(
    ec_nombre_flujo text DEFAULT NULL)
RETURNS SETOF ilog.publicacion
LANGUAGE sql STABLE AS $$
    SELECT * FROM ilog.publicacion WHERE pub_nombre = ec_nombre_flujo ORDER BY pub_fecha_inicio;
$$;

-- Una publicación por id.
CREATE FUNCTION ilog.prc_obt_publicacion(
    en_id integer DEFAULT NULL)
RETURNS SETOF ilog.publicacion
LANGUAGE sql STABLE AS $$
    SELECT * FROM ilog.publicacion WHERE pub_id = en_id;
$$;

-- Un conjunto de reglas por id.
CREATE FUNCTION ilog.prc_obt_ruleset(
    en_id integer DEFAULT NULL)
RETURNS SETOF ilog.ruleset
LANGUAGE sql STABLE AS $$
    SELECT * FROM ilog.ruleset WHERE id = en_id;
$$;

-- Las propiedades de un conjunto de reglas.
CREATE FUNCTION ilog.prc_obt_ruleset_properties(
    en_id integer DEFAULT NULL)
RETURNS TABLE (id integer, name text, value text)
LANGUAGE sql STABLE AS $$
    SELECT id, name, value FROM ilog.ruleset_property WHERE ruleset_id = en_id ORDER BY id;
$$;
