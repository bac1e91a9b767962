-- PKG_SGA_CAL_ASE_CONFIGURACION: actividades de un calendario con los valores de sus ámbitos
-- (CalendarioActividadDao).
CREATE SCHEMA pkg_sga_cal_ase_configuracion;

-- Uso interno: aplica a la actividad en_clc_id los ámbitos de las listas (ámbito em_clave_list[i]
-- con valor em_valor_list[i], id sm_ids_ambito[i], operación em_operacion[i]: Nuevo agrega el
-- valor si la actividad no lo tiene, Eliminado lo quita, EstadoOriginal lo deja). Devuelve el id
-- de cada ámbito en el orden de las listas.
CREATE FUNCTION pkg_sga_cal_ase_configuracion.fn_guardar_ambitos(
    en_clc_id integer, em_clave_list integer[], em_valor_list integer[], sm_ids_ambito integer[],
    em_operacion text[])
RETURNS integer[]
LANGUAGE plpgsql AS $$
DECLARE
    ids integer[] := '{}';
    id integer;
BEGIN
    FOR i IN 1 .. coalesce(cardinality(em_clave_list), 0) LOOP
        id := nullif(sm_ids_ambito[i], 0);
        IF coalesce(em_operacion[i], 'Nuevo') = 'Nuevo' THEN
            SELECT cad_id INTO id FROM tsga_cal_detalle
            WHERE cad_clc_id = en_clc_id AND cad_asi_id = em_clave_list[i] AND cad_valor_var = em_valor_list[i];
            IF id IS NULL THEN
                INSERT INTO tsga_cal_detalle (cad_clc_id, cad_asi_id, cad_valor_var)
                VALUES (en_clc_id, em_clave_list[i], em_valor_list[i])
                RETURNING cad_id INTO id;
            END IF;
        ELSIF em_operacion[i] = 'Eliminado' THEN
            DELETE FROM tsga_cal_detalle WHERE cad_id = id;
        END IF;
        ids := ids || coalesce(id, 0);
    END LOOP;
    RETURN ids;
END
$$;

-- Inserta una actividad en el calendario en_padre_id con sus ámbitos; sm_ids_ambito devuelve sus ids.
CREATE FUNCTION pkg_sga_cal_ase_configuracion.prc_ins_cal_ase_configuracion(
    en_padre_id integer DEFAULT NULL,
    en_id integer DEFAULT NULL,
    en_ase_id integer DEFAULT NULL,
    ef_clc_fecha_hasta timestamp DEFAULT NULL,
    ef_clc_fecha_desde timestamp DEFAULT NULL,
    em_clave_list integer[] DEFAULT NULL,
    em_valor_list integer[] DEFAULT NULL,
    INOUT sm_ids_ambito integer[] DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO tsga_cal_ase_configuracion (clc_id, clc_cal_id, clc_ase_id, clc_fecha_desde, clc_fecha_hasta)
    VALUES (coalesce(en_id, nextval('ssga_cal_ase_configuracion')), en_padre_id, en_ase_id, ef_clc_fecha_desde,
            ef_clc_fecha_hasta)
    RETURNING clc_id INTO sn_id;
    sm_ids_ambito := pkg_sga_cal_ase_configuracion.fn_guardar_ambitos(sn_id, em_clave_list, em_valor_list,
                                                                      sm_ids_ambito, NULL);
END
$$;

-- Actualiza una actividad y aplica las operaciones de sus ámbitos.
CREATE FUNCTION pkg_sga_cal_ase_configuracion.prc_act_cal_ase_configuracion(
    en_id integer DEFAULT NULL,
    en_ase_id integer DEFAULT NULL,
    ef_clc_fecha_hasta timestamp DEFAULT NULL,
    ef_clc_fecha_desde timestamp DEFAULT NULL,
    em_clave_list integer[] DEFAULT NULL,
    em_valor_list integer[] DEFAULT NULL,
    INOUT sm_ids_ambito integer[] DEFAULT NULL,
    em_operacion text[] DEFAULT NULL,
    em_version integer[] DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE tsga_cal_ase_configuracion
    SET clc_ase_id = en_ase_id, clc_fecha_desde = ef_clc_fecha_desde, clc_fecha_hasta = ef_clc_fecha_hasta,
        clc_version_registro = clc_version_registro + 1
    WHERE clc_id = en_id;
    sm_ids_ambito := pkg_sga_cal_ase_configuracion.fn_guardar_ambitos(en_id, em_clave_list, em_valor_list,
                                                                      sm_ids_ambito, em_operacion);
END
$$;

-- Elimina una actividad con sus ámbitos.
CREATE FUNCTION pkg_sga_cal_ase_configuracion.prc_eli_cal_ase_configuracion(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_cal_detalle WHERE cad_clc_id = en_id;
    DELETE FROM tsga_cal_ase_configuracion WHERE clc_id = en_id;
END
$$;

-- Una actividad por id (en_id) o las de un calendario (en_padre_id).
CREATE FUNCTION pkg_sga_cal_ase_configuracion.prc_obt_cal_ase_configuracion(
    en_id integer DEFAULT NULL,
    en_padre_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR
        SELECT clc.clc_id, clc.clc_fecha_hasta, clc.clc_fecha_desde, clc.clc_ase_id AS ase_id,
               clc.clc_version_registro, clc.clc_vigente
        FROM tsga_cal_ase_configuracion clc
        WHERE (en_id IS NULL OR clc.clc_id = en_id) AND (en_padre_id IS NULL OR clc.clc_cal_id = en_padre_id)
        ORDER BY clc.clc_id;
END
$$;
