-- PKG_SGA_OFERTA_COMP_PARALELO: paralelos de la oferta de componentes, sus partes y horarios
-- (OfertaComponenteParaleloDao). Cada fila lleva ocp_id, el paralelo al que pertenece.
CREATE SCHEMA pkg_sga_oferta_comp_paralelo;

-- Un paralelo por id.
CREATE FUNCTION pkg_sga_oferta_comp_paralelo.prc_obt_oferta_comp_paralelo(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ocp.ocp_id, ocp.ocp_coe_id, ocp.ocp_paralelo
        FROM tsga_oferta_comp_paralelo ocp
        WHERE ocp.ocp_id = en_id;
END
$$;

-- Las partes del paralelo en_id con el docente, el aula y la sede asignados.
CREATE FUNCTION pkg_sga_oferta_comp_paralelo.prc_obt_paralelo_partes(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ppa.ppa_ocp_id AS ocp_id, ppa.ppa_id, ppa.ppa_nombre, ppa.ppa_vigente,
               concat_ws(' ', per.per_primer_nombre, per.per_primer_apellido) AS docente_nombres,
               aul.aul_nombre, cen.cen_nombre
        FROM tsga_paralelo_parte ppa
        LEFT JOIN tsga_persona per ON per.ent_id = ppa.ppa_docente_id
        LEFT JOIN tsga_aula aul ON aul.aul_id = ppa.ppa_aul_id
        LEFT JOIN tsga_edificio edi ON edi.edi_id = aul.aul_edi_id
        LEFT JOIN tsga_centro_universitario cen ON cen.cen_id = edi.edi_cen_id
        WHERE ppa.ppa_ocp_id = en_id
        ORDER BY ppa.ppa_id;
END
$$;

-- Los días y horas de la parte en_id.
CREATE FUNCTION pkg_sga_oferta_comp_paralelo.prc_obt_parte_horarios(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT ppa.ppa_ocp_id AS ocp_id, pho.pho_dia, pho.pho_fecha_inicio, pho.pho_fecha_fin,
               current_date + pho.pho_hora_inicio AS pho_hora_inicio, current_date + pho.pho_hora_fin AS pho_hora_fin,
               pho.pho_vigente
        FROM tsga_parte_horario pho
        JOIN tsga_paralelo_parte ppa ON ppa.ppa_id = pho.pho_ppa_id
        WHERE pho.pho_ppa_id = en_id
        ORDER BY pho.pho_id;
END
$$;
