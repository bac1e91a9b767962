-- PKG_SGA_SOLICITUD_MATRICULA: solicitudes de matrícula (SolicitudMatriculaDao).
CREATE SCHEMA pkg_sga_solicitud_matricula;

-- Una solicitud por id: su estudiante, su programa, el sistema de estudio del programa y, separados
-- por comas, los componentes obligatorios que sus impedimentos bloquean.
CREATE FUNCTION pkg_sga_solicitud_matricula.prc_obt_solicitud_matricula(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT smt.smt_id, smt.smt_ent_id, smt.smt_pra_id, pra.pra_sie_id AS sie_id,
               coalesce((SELECT string_agg(smi.smi_coe_id::text, ',' ORDER BY smi.smi_id)
                         FROM tsga_smt_componente_impedido smi WHERE smi.smi_smt_id = smt.smt_id), '')
                   AS componentes_impedidos
        FROM tsga_solicitud_matricula smt
        JOIN tsga_programa_academico pra ON pra.pra_id = smt.smt_pra_id
        WHERE smt.smt_id = en_id;
END
$$;
