-- Datos iniciales: catálogos, personas, sedes y un edificio de ejemplo con dos aulas.

INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('TIPOSEDE', 'Tipos de sede'),
    ('TIPOCENTRO', 'Tipos de centro'),
    ('ESTAULA', 'Estados de las aulas'),
    ('TIPOAULAS', 'Tipos de aulas'),
    ('AULARECUR', 'Recursos de aulas');

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('TIPOSEDE', 'ND', 'No definido'),
    ('TIPOSEDE', 'MATRIZ', 'Matriz'),
    ('TIPOSEDE', 'EXTENSION', 'Extensión'),
    ('TIPOCENTRO', 'CAMPUS', 'Campus'),
    ('TIPOCENTRO', 'CENTROAPOYO', 'Centro de apoyo'),
    ('ESTAULA', 'DISPONIBLE', 'Disponible'),
    ('ESTAULA', 'MANTENIMIENTO', 'En mantenimiento'),
    ('TIPOAULAS', 'TEORICA', 'Teórica'),
    ('TIPOAULAS', 'LABORATORIO', 'Laboratorio'),
    ('TIPOAULAS', 'AUDITORIO', 'Auditorio'),
    ('AULARECUR', 'PROYECTOR', 'Proyector'),
    ('AULARECUR', 'COMPUTADOR', 'Computador'),
    ('AULARECUR', 'PIZARRA', 'Pizarra')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo;

INSERT INTO tsga_persona (per_primer_nombre, per_segundo_nombre, per_primer_apellido, per_segundo_apellido) VALUES
    ('María', 'José', 'Andrade', 'Vera'),
    ('Carlos', 'Luis', 'Paredes', 'Mora');

INSERT INTO tsga_centro_universitario (cen_codigo, cen_nombre, cen_descripcion, cen_direccion, cen_tipo_centro,
                                       cen_tipo_sede)
SELECT centro.codigo, centro.nombre, centro.nombre, centro.direccion, tce.itc_id, tse.itc_id
FROM (VALUES
    ('QUITO', 'Sede Quito', 'Av. 12 de Octubre', 'MATRIZ'),
    ('GUAYAQUIL', 'Sede Guayaquil', 'Av. 9 de Octubre', 'EXTENSION'),
    ('CUENCA', 'Sede Cuenca', 'Calle Larga', 'EXTENSION')) AS centro (codigo, nombre, direccion, sede)
JOIN tadm_catalogo cse ON cse.cat_codigo = 'TIPOSEDE'
JOIN tadm_item_catalogo tse ON tse.itc_cat_id = cse.cat_id AND tse.itc_codigo = centro.sede
JOIN tadm_catalogo cce ON cce.cat_codigo = 'TIPOCENTRO'
JOIN tadm_item_catalogo tce ON tce.itc_cat_id = cce.cat_id AND tce.itc_codigo = 'CAMPUS';

-- Edificio 1 de la sede Quito, con códigos como los que genera la aplicación (EDIFICIO_n y _n).
INSERT INTO tsga_edificio (edi_id, edi_codigo, edi_nombre, edi_cen_id, edi_numero, edi_num_pisos, edi_num_aulas,
                           edi_ent_id)
SELECT id, 'EDIFICIO_' || id, 'EDIFICIO CENTRAL', cen.cen_id, 1, 3, 10, per.ent_id
FROM nextval('ssga_edificio') AS id
JOIN tsga_centro_universitario cen ON cen.cen_codigo = 'QUITO'
JOIN tsga_persona per ON per.per_primer_apellido = 'Andrade';

INSERT INTO tsga_aula (aul_id, aul_edi_id, aul_tipo_id, aul_codigo, aul_nombre, aul_capacidad, aul_piso, aul_numero,
                       aul_estado)
SELECT aula.id, edi.edi_id, tip.itc_id, '_' || aula.id, aula.nombre, aula.capacidad, aula.piso, aula.numero, est.itc_id
FROM (SELECT nextval('ssga_aula') AS id, valores.*
      FROM (VALUES
          ('AULA 101', 40, 1, 1, 'TEORICA'),
          ('LABORATORIO 201', 25, 2, 2, 'LABORATORIO')) AS valores (nombre, capacidad, piso, numero, tipo)) AS aula
JOIN tsga_edificio edi ON edi.edi_nombre = 'EDIFICIO CENTRAL'
JOIN tadm_item_catalogo tip ON tip.itc_codigo = aula.tipo
    AND tip.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'TIPOAULAS')
JOIN tadm_item_catalogo est ON est.itc_codigo = 'DISPONIBLE'
    AND est.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'ESTAULA');

INSERT INTO tsga_aula_recurso (are_aul_id, are_recurso, are_cantidad)
SELECT aul.aul_id, rec.itc_id, recurso.cantidad
FROM (VALUES
    ('Aula 101', 'PROYECTOR', 1),
    ('Aula 101', 'PIZARRA', 2),
    ('Laboratorio 201', 'COMPUTADOR', 25)) AS recurso (aula, codigo, cantidad)
JOIN tsga_aula aul ON aul.aul_nombre = recurso.aula
JOIN tadm_item_catalogo rec ON rec.itc_codigo = recurso.codigo
    AND rec.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'AULARECUR');

INSERT INTO tsga_tipo_contenido (tca_tipo) VALUES
    ('pdf'),
    ('doc'),
    ('docx'),
    ('jpg'),
    ('png');

-- Personas, estudiantes, empleados y organizaciones (issue 12)
-- El estudiante Juan Carlos Pérez López (cédula 1710034065) con dirección ubicada, teléfono, correo,
-- formación y empleo; la empleada Ana Lucía Torres Ríos; la organización educativa UCE, donde él
-- estudió. pg_temp.item da el id del ítem de un catálogo por sus códigos.
CREATE FUNCTION pg_temp.item(ec_catalogo text, ec_item text) RETURNS integer LANGUAGE sql AS $$
    SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
    WHERE cat.cat_codigo = ec_catalogo AND itc.itc_codigo = ec_item
$$;

INSERT INTO tsga_ente (ent_id, ent_tipo_ente_id, ent_identificacion_tipo_id, ent_identificacion, ent_nacionalidad_id,
                       ent_nombre)
SELECT per.ent_id, pg_temp.item('TIPOENTE', 'PERSONA'), NULL, NULL, pg_temp.item('NACIONALID', 'ECUATORIANA'),
       concat_ws(' ', per.per_primer_nombre, per.per_primer_apellido)
FROM tsga_persona per;

INSERT INTO tsga_ente (ent_tipo_ente_id, ent_identificacion_tipo_id, ent_identificacion, ent_nacionalidad_id, ent_nombre)
SELECT pg_temp.item('TIPOENTE', ente.tipo), pg_temp.item('IDENTPRINC', ente.identificacion_tipo), ente.identificacion,
       pg_temp.item('NACIONALID', 'ECUATORIANA'), ente.nombre
FROM (VALUES
    ('PERSONA', 'CED', '1710034065', 'PÉREZ LÓPEZ JUAN CARLOS'),
    ('PERSONA', 'CED', '1712345675', 'TORRES RÍOS ANA LUCÍA'),
    ('ORGANIZACI', 'RUC', '1760001550001', 'UNIVERSIDAD CENTRAL DEL ECUADOR')) AS ente (tipo, identificacion_tipo,
                                                                                  identificacion, nombre);

INSERT INTO tsga_persona (ent_id, per_primer_nombre, per_segundo_nombre, per_primer_apellido, per_segundo_apellido,
                          per_estado_civil_id, per_genero_id, per_tipo_sangre_id, per_fecha_nacimiento,
                          per_pais_nacimiento_id, per_provincia_nacimiento_id, per_canton_nacimiento_id, per_residente)
SELECT ent.ent_id, persona.nombre1, persona.nombre2, persona.apellido1, persona.apellido2,
       pg_temp.item('ESTADOCIV', 'SOLTERO'), pg_temp.item('GENERO', persona.genero), pg_temp.item('TIPOSANGRE', 'OPOS'),
       persona.nacimiento, pg_temp.item('PAISES', 'ECU'), pg_temp.item('PROVINCIA', 'PICHINCHA'),
       pg_temp.item('CANTON', 'QUITO'), 'S'
FROM (VALUES
    ('1710034065', 'JUAN', 'CARLOS', 'PÉREZ', 'LÓPEZ', 'M', timestamp '2000-05-14'),
    ('1712345675', 'ANA', 'LUCÍA', 'TORRES', 'RÍOS', 'F', timestamp '1985-09-02')) AS persona (identificacion, nombre1,
                                                                                        nombre2, apellido1, apellido2,
                                                                                        genero, nacimiento)
JOIN tsga_ente ent ON ent.ent_identificacion = persona.identificacion;

INSERT INTO tsga_estudiante (ent_id, edt_etnia, ipd_tipo_vivienda, ipd_ingreso_mensual, ipd_num_per_nucleo_familiar)
SELECT ent_id, pg_temp.item('TIPOETNIA', 'MESTIZO'), pg_temp.item('TIPOVIVIENDA', 'PROPIA'),
       pg_temp.item('RANGOINGRESOS', 'DE500A1000'), 4
FROM tsga_ente WHERE ent_identificacion = '1710034065';

INSERT INTO tsga_persona_rol (pro_ent_id, pro_rol_id)
SELECT ent.ent_id, pg_temp.item('TIPOUSR', rol.codigo)
FROM (VALUES ('1710034065', 'ESTUDIANTE'), ('1712345675', 'EMPLEADO')) AS rol (identificacion, codigo)
JOIN tsga_ente ent ON ent.ent_identificacion = rol.identificacion;

INSERT INTO tsga_direccion (dir_ent_id, dir_tipo_id, dir_pais_id, dir_provincia_id, dir_canton_id, dir_parroquia_id,
                            dir_zona, dir_calle_principal, dir_calle_secundaria, dir_barrio, dir_referencia, dir_numero)
SELECT ent.ent_id, pg_temp.item('TIPODIRECC', direccion.tipo), pg_temp.item('PAISES', 'ECU'),
       pg_temp.item('PROVINCIA', 'PICHINCHA'), pg_temp.item('CANTON', 'QUITO'), pg_temp.item('PARROQUIA', 'INAQUITO'),
       pg_temp.item('ZONARESIDE', 'URBANA'), direccion.principal, direccion.secundaria, direccion.barrio,
       direccion.referencia, direccion.numero
FROM (VALUES
    ('1710034065', 'DOMICILIO', 'AV. AMAZONAS', 'NACIONES UNIDAS', 'IÑAQUITO', 'FRENTE AL PARQUE LA CAROLINA', 'N36-12'),
    ('1712345675', 'DOMICILIO', 'AV. 10 DE AGOSTO', 'COLÓN', 'MARISCAL', 'JUNTO AL BANCO', 'N21-45'),
    ('1760001550001', 'TRABAJO', 'AV. AMÉRICA', 'UNIVERSITARIA', 'MIRAFLORES', 'CIUDAD UNIVERSITARIA', 'S/N'))
    AS direccion (identificacion, tipo, principal, secundaria, barrio, referencia, numero)
JOIN tsga_ente ent ON ent.ent_identificacion = direccion.identificacion;

INSERT INTO tsga_telefono (tel_ent_id, tel_operadora, tel_codigo_pais, tel_codigo_local, tel_numero_usuario, tel_tipo)
SELECT ent.ent_id, pg_temp.item('OPERADORAS', telefono.operadora), '593', telefono.local, telefono.numero,
       pg_temp.item('TIPOTELEFO', telefono.tipo)
FROM (VALUES
    ('1710034065', 'CLARO', '9', '87654321', 'CELULAR'),
    ('1712345675', 'CNT', '2', '2456789', 'CONVENCIONAL'),
    ('1760001550001', 'CNT', '2', '2521000', 'CONVENCIONAL')) AS telefono (identificacion, operadora, local, numero, tipo)
JOIN tsga_ente ent ON ent.ent_identificacion = telefono.identificacion;

INSERT INTO tsga_correo_electronico (cel_ent_id, cel_mail, cel_tipo)
SELECT ent.ent_id, correo.mail, pg_temp.item('TIPOCORREO', 'PRINCIPAL')
FROM (VALUES ('1710034065', 'juan.perez@correo.ec'), ('1712345675', 'ana.torres@nortebex.ec')) AS correo (identificacion, mail)
JOIN tsga_ente ent ON ent.ent_identificacion = correo.identificacion;

INSERT INTO tsga_organizacion (ent_id, org_codigo, org_nombre_legal, org_nombre_comercial, org_descripcion)
SELECT ent_id, 'UCE', 'UNIVERSIDAD CENTRAL DEL ECUADOR', 'UNIVERSIDAD CENTRAL', 'Universidad pública de Quito'
FROM tsga_ente WHERE ent_identificacion = '1760001550001';

INSERT INTO tsga_organizacion_tipo (ort_org_id, ort_tipo)
SELECT ent_id, pg_temp.item('TIPOORG', 'EDUCATIVA') FROM tsga_ente WHERE ent_identificacion = '1760001550001';

INSERT INTO tsga_formacion_academica (fac_ent_id, fac_ent_id_org, fac_nombre_titulo, fac_grado_academico,
                                      fac_puntaje_graduacion, fac_grado_ciclo, fac_abr_titulo, fac_titulo_principal)
SELECT est.ent_id, org.ent_id, 'BACHILLER EN CIENCIAS', pg_temp.item('GRADOACADEMICO', 'TERCERNIVEL'), '18.5', 0,
       pg_temp.item('ABREVTITULO', 'LIC'), 'S'
FROM tsga_ente est, tsga_ente org
WHERE est.ent_identificacion = '1710034065' AND org.ent_identificacion = '1760001550001';

INSERT INTO tsga_informacion_laboral (inl_ent_id, inl_tipo_empleo, inl_nombre_empresa, inl_cargo, inl_persona_referencia,
                                      inl_telefono, inl_extension, inl_trabajo_actual, inl_fecha_inicio, inl_fecha_fin,
                                      inl_jornada_laboral, inl_anios_labor, inl_ingreso_mensual)
SELECT ent_id, pg_temp.item('TIPOEMPLEO', 'PRIVADO'), 'LIBRERÍA EL ESTUDIANTE', 'VENDEDOR', 'MARTA VEGA', '022345678', 0,
       'S', timestamp '2022-03-01', NULL, 'MEDIO TIEMPO', 2, 450
FROM tsga_ente WHERE ent_identificacion = '1710034065';

-- Una vigencia en curso y otra vencida, que el proceso por lotes marca.
INSERT INTO tsga_act_vigencia (avi_descripcion, avi_fecha_inicio, avi_fecha_fin, avi_vigente) VALUES
    ('MATRÍCULA DEL PERÍODO EN CURSO', timestamp '2020-01-01', timestamp '2099-12-31', 'N'),
    ('MATRÍCULA DE UN PERÍODO PASADO', timestamp '2019-01-01', timestamp '2019-06-30', 'S');
