-- PKG_SGA_EXPEDIENTE: expedientes de los estudiantes (ObtenerEstadoVariacionExpedienteEstudianteDao).
CREATE SCHEMA pkg_sga_expediente;

-- El estado (id del ítem de ESTADOPROGEXP) del expediente del estudiante en_ent_id en la
-- variación en_ecv_id; 0 si no tiene.
CREATE FUNCTION pkg_sga_expediente.prc_vrf_est_var_exp_est(
    en_ecv_id integer DEFAULT NULL,
    en_ent_id integer DEFAULT NULL,
    OUT sn_resultado integer)
LANGUAGE sql AS $$
    SELECT coalesce((SELECT exp_estado FROM tsga_expediente WHERE ecv_id = en_ecv_id AND ent_id_edt = en_ent_id
                     ORDER BY exp_fecha DESC LIMIT 1), 0)
$$;
