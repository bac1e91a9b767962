-- PKG_SGA_ACT_VIGENCIA: vigencia de las actividades (SincronizacionVigenciaActividad, por lotes).
CREATE SCHEMA pkg_sga_act_vigencia;

-- Marca vigente ('S') cada actividad cuyo período contiene la fecha del sistema y no vigente ('N')
-- las demás.
CREATE FUNCTION pkg_sga_act_vigencia.prc_vigente()
RETURNS void
LANGUAGE sql AS $$
    UPDATE tsga_act_vigencia
    SET avi_vigente = CASE WHEN localtimestamp >= avi_fecha_inicio
                                AND (avi_fecha_fin IS NULL OR localtimestamp <= avi_fecha_fin) THEN 'S' ELSE 'N' END
$$;
