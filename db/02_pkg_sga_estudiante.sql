-- PKG_SGA_ESTUDIANTE: estudiantes, personas con el rol ESTUDIANTE y sus datos propios (EstudianteDao).
CREATE SCHEMA pkg_sga_estudiante;

-- Inserta la persona y sus datos de estudiante, con el rol en_rol (ítem de TIPOUSR; si no llega,
-- ESTUDIANTE); sn_id es su id de ente.
CREATE FUNCTION pkg_sga_estudiante.prc_ins_estudiante(
    en_id integer DEFAULT NULL,
    en_tipo_ente integer DEFAULT NULL,
    en_nacionalidad integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_dir_principal integer DEFAULT NULL,
    en_dir_correspondencia integer DEFAULT NULL,
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    ec_principal text DEFAULT NULL,
    en_estado_civil integer DEFAULT NULL,
    en_profesion_principal integer DEFAULT NULL,
    en_profesion_secundaria integer DEFAULT NULL,
    en_genero integer DEFAULT NULL,
    en_tipo_sangre integer DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ef_fecha_nacimiento timestamp DEFAULT NULL,
    en_pais_nacimiento integer DEFAULT NULL,
    en_provincia_nacimiento integer DEFAULT NULL,
    en_ciudad_nacimiento integer DEFAULT NULL,
    en_canton_nacimiento integer DEFAULT NULL,
    en_con_quien_vive integer DEFAULT NULL,
    ec_residente text DEFAULT NULL,
    ec_enfermedad_catastrofica text DEFAULT NULL,
    en_etnia integer DEFAULT NULL,
    en_discapacidad integer DEFAULT NULL,
    en_discapacidad_porcentaje integer DEFAULT NULL,
    ec_libreta_militar text DEFAULT NULL,
    en_rol integer DEFAULT NULL,
    en_ipd_tipo_vivienda integer DEFAULT NULL,
    ec_ipd_vehiculo_propio text DEFAULT NULL,
    ec_ipd_tarjeta_credito text DEFAULT NULL,
    en_ipd_ingreso_mensual integer DEFAULT NULL,
    en_ipd_num_per_nucleo_familiar integer DEFAULT NULL,
    ec_numero_conadis text DEFAULT NULL,
    en_per_version_registro integer DEFAULT NULL,
    en_ente_version_registro integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    OUT sn_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT p.sn_id INTO sn_id FROM pkg_sga_persona.prc_ins_persona_completa(en_id => en_id, en_tipo_ente => en_tipo_ente, en_nacionalidad => en_nacionalidad, ec_nombre => ec_nombre,
        en_tipo_identificacion => en_tipo_identificacion, ec_identificacion => ec_identificacion, ec_principal => ec_principal,
        en_estado_civil => en_estado_civil, en_genero => en_genero, en_tipo_sangre => en_tipo_sangre,
        ec_primer_nombre => ec_primer_nombre, ec_segundo_nombre => ec_segundo_nombre, ec_primer_apellido => ec_primer_apellido,
        ec_segundo_apellido => ec_segundo_apellido, ef_fecha_nacimiento => ef_fecha_nacimiento,
        en_pais_nacimiento => en_pais_nacimiento, en_provincia_nacimiento => en_provincia_nacimiento,
        en_ciudad_nacimiento => en_ciudad_nacimiento, en_canton_nacimiento => en_canton_nacimiento,
        en_con_quien_vive => en_con_quien_vive, ec_residente => ec_residente, en_discapacidad => en_discapacidad,
        en_discapacidad_porcentaje => en_discapacidad_porcentaje, ec_libreta_militar => ec_libreta_militar,
        ec_numero_conadis => ec_numero_conadis) p;
    INSERT INTO tsga_estudiante (ent_id) VALUES (sn_id);
    UPDATE tsga_estudiante
    SET edt_etnia = nullif(en_etnia, 0), edt_enf_catastrofica = coalesce(ec_enfermedad_catastrofica, 'N'),
            ipd_tipo_vivienda = nullif(en_ipd_tipo_vivienda, 0), ipd_vehiculo_propio = ec_ipd_vehiculo_propio,
            ipd_tarjeta_credito = ec_ipd_tarjeta_credito, ipd_ingreso_mensual = nullif(en_ipd_ingreso_mensual, 0),
            ipd_num_per_nucleo_familiar = en_ipd_num_per_nucleo_familiar
    WHERE ent_id = sn_id;
    INSERT INTO tsga_persona_rol (pro_ent_id, pro_rol_id)
    SELECT sn_id, coalesce(nullif(en_rol, 0),
                           (SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
                            WHERE cat.cat_codigo = 'TIPOUSR' AND itc.itc_codigo = 'ESTUDIANTE'));
END
$$;

-- Actualiza la persona (si su versión es en_per_version_registro, o en_version_registro) y sus
-- datos de estudiante.
CREATE FUNCTION pkg_sga_estudiante.prc_act_estudiante(
    en_id integer DEFAULT NULL,
    en_tipo_ente integer DEFAULT NULL,
    en_nacionalidad integer DEFAULT NULL,
    ec_nombre text DEFAULT NULL,
    en_dir_principal integer DEFAULT NULL,
    en_dir_correspondencia integer DEFAULT NULL,
    en_tipo_identificacion integer DEFAULT NULL,
    ec_identificacion text DEFAULT NULL,
    ec_principal text DEFAULT NULL,
    en_estado_civil integer DEFAULT NULL,
    en_profesion_principal integer DEFAULT NULL,
    en_profesion_secundaria integer DEFAULT NULL,
    en_genero integer DEFAULT NULL,
    en_tipo_sangre integer DEFAULT NULL,
    ec_primer_nombre text DEFAULT NULL,
    ec_segundo_nombre text DEFAULT NULL,
    ec_primer_apellido text DEFAULT NULL,
    ec_segundo_apellido text DEFAULT NULL,
    ef_fecha_nacimiento timestamp DEFAULT NULL,
    en_pais_nacimiento integer DEFAULT NULL,
    en_provincia_nacimiento integer DEFAULT NULL,
    en_ciudad_nacimiento integer DEFAULT NULL,
    en_canton_nacimiento integer DEFAULT NULL,
    en_con_quien_vive integer DEFAULT NULL,
    ec_residente text DEFAULT NULL,
    ec_enfermedad_catastrofica text DEFAULT NULL,
    en_etnia integer DEFAULT NULL,
    en_discapacidad integer DEFAULT NULL,
    en_discapacidad_porcentaje integer DEFAULT NULL,
    ec_libreta_militar text DEFAULT NULL,
    en_rol integer DEFAULT NULL,
    en_ipd_tipo_vivienda integer DEFAULT NULL,
    ec_ipd_vehiculo_propio text DEFAULT NULL,
    ec_ipd_tarjeta_credito text DEFAULT NULL,
    en_ipd_ingreso_mensual integer DEFAULT NULL,
    en_ipd_num_per_nucleo_familiar integer DEFAULT NULL,
    ec_numero_conadis text DEFAULT NULL,
    en_per_version_registro integer DEFAULT NULL,
    en_ente_version_registro integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT p.sn_filas_afectadas INTO sn_filas_afectadas
    FROM pkg_sga_persona.prc_act_persona_completa(en_id => en_id, en_tipo_ente => en_tipo_ente, en_nacionalidad => en_nacionalidad, ec_nombre => ec_nombre,
        en_tipo_identificacion => en_tipo_identificacion, ec_identificacion => ec_identificacion, ec_principal => ec_principal,
        en_estado_civil => en_estado_civil, en_genero => en_genero, en_tipo_sangre => en_tipo_sangre,
        ec_primer_nombre => ec_primer_nombre, ec_segundo_nombre => ec_segundo_nombre, ec_primer_apellido => ec_primer_apellido,
        ec_segundo_apellido => ec_segundo_apellido, ef_fecha_nacimiento => ef_fecha_nacimiento,
        en_pais_nacimiento => en_pais_nacimiento, en_provincia_nacimiento => en_provincia_nacimiento,
        en_ciudad_nacimiento => en_ciudad_nacimiento, en_canton_nacimiento => en_canton_nacimiento,
        en_con_quien_vive => en_con_quien_vive, ec_residente => ec_residente, en_discapacidad => en_discapacidad,
        en_discapacidad_porcentaje => en_discapacidad_porcentaje, ec_libreta_militar => ec_libreta_militar,
        ec_numero_conadis => ec_numero_conadis,
        en_version_registro => coalesce(en_per_version_registro, en_version_registro)) p;
    IF sn_filas_afectadas > 0 THEN
        INSERT INTO tsga_estudiante (ent_id) VALUES (en_id) ON CONFLICT (ent_id) DO NOTHING;
        UPDATE tsga_estudiante
        SET edt_etnia = nullif(en_etnia, 0), edt_enf_catastrofica = coalesce(ec_enfermedad_catastrofica, 'N'),
            ipd_tipo_vivienda = nullif(en_ipd_tipo_vivienda, 0), ipd_vehiculo_propio = ec_ipd_vehiculo_propio,
            ipd_tarjeta_credito = ec_ipd_tarjeta_credito, ipd_ingreso_mensual = nullif(en_ipd_ingreso_mensual, 0),
            ipd_num_per_nucleo_familiar = en_ipd_num_per_nucleo_familiar,
            edt_version_registro = edt_version_registro + 1
        WHERE ent_id = en_id;
    END IF;
END
$$;

-- Quita a la persona sus datos de estudiante, sus formas de financiamiento y el rol ESTUDIANTE.
CREATE FUNCTION pkg_sga_estudiante.prc_eli_estudiante(
    en_id integer DEFAULT NULL,
    em_ses_det_parametros text[] DEFAULT NULL,
    em_ses_det_valores text[] DEFAULT NULL,
    en_version_registro integer DEFAULT NULL,
    OUT sn_filas_afectadas integer)
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tsga_estud_forma_finan WHERE eff_ent_id = en_id;
    DELETE FROM tsga_persona_rol pro
    USING tadm_item_catalogo rol
    WHERE pro.pro_ent_id = en_id AND rol.itc_id = pro.pro_rol_id AND rol.itc_codigo = 'ESTUDIANTE';
    DELETE FROM tsga_estudiante WHERE ent_id = en_id;
    GET DIAGNOSTICS sn_filas_afectadas = ROW_COUNT;
END
$$;

-- El estudiante en_id con sus datos de persona.
CREATE FUNCTION pkg_sga_estudiante.prc_obt_estudiante(
    en_id integer DEFAULT NULL,
    OUT sq_resultados refcursor)
LANGUAGE plpgsql AS $$
BEGIN
    OPEN sq_resultados FOR SELECT * FROM pkg_sga_persona.v_persona WHERE ent_id = en_id;
END
$$;
