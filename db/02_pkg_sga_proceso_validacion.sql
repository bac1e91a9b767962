-- PKG_SGA_PROCESO_VALIDACION: procesos de validación (ProcesoValidacionDao).
CREATE SCHEMA pkg_sga_proceso_validacion;

-- Todos los procesos de validación, o el de id en_id.
CREATE FUNCTION pkg_sga_proceso_validacion.prc_obt_proc_validacion(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT pva.pva_id, pva.pva_nombre
        FROM tsga_proceso_validacion pva
        WHERE en_id IS NULL OR pva.pva_id = en_id
        ORDER BY pva.pva_nombre;
END
$$;
