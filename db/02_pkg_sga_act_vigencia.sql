-- PKG_SGA_ACT_VIGENCIA: vigencia de las actividades (SincronizacionVigenciaActividad, por lotes).
CREATE SCHEMA pkg_sga_act_vigencia;

-- Marca vigente ('S') cada actividad de una calendarización cuyo intervalo contiene la fecha del
-- sistema y no vigente ('N') las demás (clc_vigente, que ActividadDao lee).
CREATE FUNCTION pkg_sga_act_vigencia.prc_vigente()
RETURNS void
LANGUAGE sql AS $$
    UPDATE tsga_cal_ase_configuracion
    SET clc_vigente = CASE WHEN current_date BETWEEN clc_fecha_desde AND clc_fecha_hasta THEN 'S' ELSE 'N' END
$$;
