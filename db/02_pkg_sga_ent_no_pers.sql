-- PKG_SGA_ENT_NO_PERS: información socioeconómica de una persona (InfSocioEconomicaDao,
-- InfSEViviendaDao); su id es el del ente.
CREATE SCHEMA pkg_sga_ent_no_pers;

-- Registra (o completa) la información socioeconómica del ente en_ent_id; sn_id es en_ent_id.
CREATE FUNCTION pkg_sga_ent_no_pers.prc_ins_ent_no_pers(
    en_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    en_ivi_tipo integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_ent_no_pers (ent_id, enp_ivi_tipo)
    VALUES (en_ent_id, nullif(en_ivi_tipo, 0))
    ON CONFLICT (ent_id) DO UPDATE SET enp_ivi_tipo = coalesce(EXCLUDED.enp_ivi_tipo, tsga_ent_no_pers.enp_ivi_tipo)
    RETURNING ent_id INTO sn_id;
END
$$;

-- Marca la información del ente en_id como modificada.
CREATE FUNCTION pkg_sga_ent_no_pers.prc_act_ent_no_pers(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    UPDATE tsga_ent_no_pers SET enp_version_registro = enp_version_registro + 1 WHERE ent_id = en_id
$$;

-- Elimina la información del ente en_id con sus ítems y servicios.
CREATE FUNCTION pkg_sga_ent_no_pers.prc_eli_ent_no_pers(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM tsga_ent_no_pers WHERE ent_id = en_id
$$;

-- La información del ente en_id.
CREATE FUNCTION pkg_sga_ent_no_pers.prc_obt_ent_no_pers(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT ent_id FROM tsga_ent_no_pers WHERE ent_id = en_id;
END
$$;
