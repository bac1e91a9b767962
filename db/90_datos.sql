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

-- Programas académicos, estructuras curriculares y componentes educativos
INSERT INTO tsga_modalidad (mod_codigo, mod_nombre, mod_descripcion) VALUES
    ('PRESENCIAL', 'Presencial', 'Modalidad presencial'),
    ('DISTANCIA', 'A distancia', 'Modalidad a distancia');

INSERT INTO tsga_nivel_academico (nac_codigo, nac_nombre, nac_descripcion, nac_nivel) VALUES
    ('PRE01', 'Pregrado', 'Tercer nivel', '3'),
    ('POST01', 'Postgrado', 'Cuarto nivel', '4');

INSERT INTO tsga_forma_aprobacion (fap_codigo, fap_nombre) VALUES
    ('FA001', 'Por créditos'),
    ('FA002', 'Por componentes');

INSERT INTO tsga_sistema_estudio (sie_codigo, sie_nombre, sie_fecha_creacion, sie_fap_id, sie_mod_id)
SELECT sistema.codigo, sistema.nombre, DATE '2020-01-01', fap.fap_id, moda.mod_id
FROM (VALUES
    ('PRE001', 'Sistema de créditos', 'FA001', 'PRESENCIAL'),
    ('DIS002', 'Sistema por componentes', 'FA002', 'DISTANCIA'),
    ('POS001', 'Sistema de postgrado', 'FA001', 'PRESENCIAL')) AS sistema (codigo, nombre, forma, modalidad)
JOIN tsga_forma_aprobacion fap ON fap.fap_codigo = sistema.forma
JOIN tsga_modalidad moda ON moda.mod_codigo = sistema.modalidad;

-- El área de formación (catálogo AREA) queda nula si el catálogo aún no tiene el ítem.
INSERT INTO tsga_unidad_operativa (uop_nombre, uop_descr, uop_area_formacion)
SELECT unidad.nombre, unidad.nombre,
       (SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = 'AREA' AND itc.itc_codigo = unidad.area)
FROM (VALUES
    ('Facultad de Ingeniería', 'TECNICA'),
    ('Facultad de Ciencias Administrativas', 'ADMINISTRATIVA')) AS unidad (nombre, area);

INSERT INTO tsga_periodo_academico (pac_codigo, pac_nombre, pac_descripcion, pac_fecha_inicio, pac_fecha_fin, pac_vigente)
VALUES
    ('2025-2', 'Octubre 2025 - Febrero 2026', 'Período anterior', DATE '2025-10-01', DATE '2026-02-28', 'N'),
    ('2026-1', 'Abril 2026 - Agosto 2026', 'Período activo', DATE '2026-04-01', DATE '2026-08-31', 'S');

-- PROG001 se oferta en el período activo; PROG002 es un programa reconocido.
INSERT INTO tsga_programa_academico (pra_codigo, pra_nombre, pra_titulo, pra_uop_id, pra_sie_id, pra_mod_id,
                                     pra_nac_id, pra_fecha_aprobacion, pra_fecha_caducidad, pra_fecha_ini_activ,
                                     pra_tot_uni_apr, pra_perfil, pra_competencias, pra_responsable,
                                     pra_por_min_asistencia, pra_por_min_cuantitativa, pra_numero_periodo,
                                     pra_reconocimiento, pra_estado, pra_periodo_pra_acad)
SELECT programa.codigo, programa.nombre, programa.titulo, uop.uop_id, sie.sie_id, moda.mod_id, nac.nac_id,
       DATE '2020-03-01', DATE '2030-03-01', DATE '2020-04-01', programa.creditos, 'Profesional en ' || programa.nombre,
       'Competencias de ' || programa.nombre, per.ent_id, 70, 70, programa.periodos, programa.reconocimiento,
       (SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = 'ESTADOSPROGACAD' AND itc.itc_codigo = 'ACTIVO'),
       (SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = 'TIPOPERIODO' AND itc.itc_codigo = 'SEMESTRE')
FROM (VALUES
    ('PROG001', 'Ingeniería de Sistemas', 'Ingeniero de Sistemas', 'Facultad de Ingeniería', 'PRE001', 'PRESENCIAL',
     'PRE01', 240, 10, 'N'),
    ('PROG002', 'Maestría en Administración', 'Magíster en Administración', 'Facultad de Ciencias Administrativas',
     'POS001', 'DISTANCIA', 'POST01', 60, 4, 'S'))
    AS programa (codigo, nombre, titulo, unidad, sistema, modalidad, nivel, creditos, periodos, reconocimiento)
JOIN tsga_unidad_operativa uop ON uop.uop_nombre = programa.unidad
JOIN tsga_sistema_estudio sie ON sie.sie_codigo = programa.sistema
JOIN tsga_modalidad moda ON moda.mod_codigo = programa.modalidad
JOIN tsga_nivel_academico nac ON nac.nac_codigo = programa.nivel
LEFT JOIN tsga_persona per ON per.per_primer_apellido = 'Andrade';

-- Centro, requisito y resolución de cada programa; estructuras con una variación; oferta de PROG001 en
-- el período activo con la etiqueta "Oferta regular".
INSERT INTO tsga_centro_stu_ejecucion (cee_pra_id, cee_cen_id)
SELECT pra.pra_id, cen.cen_id
FROM tsga_programa_academico pra
JOIN tsga_centro_universitario cen ON cen.cen_codigo = 'QUITO';

INSERT INTO tsga_resolucion (res_pra_id, res_numero_resolucion, res_ent_id)
SELECT pra.pra_id, 'RPC-SO-10-2020', coalesce(pra.pra_responsable, 0)
FROM tsga_programa_academico pra;

INSERT INTO tsga_requi_progra_academico (par_pra_id, par_srq_id, par_obligatorio)
SELECT pra.pra_id, (SELECT min(srq_id) FROM tsga_ser_requisito), 'S'
FROM tsga_programa_academico pra
WHERE EXISTS (SELECT 1 FROM tsga_ser_requisito);

INSERT INTO tsga_estructura_curricular (ecu_pra_id)
SELECT pra_id FROM tsga_programa_academico;

INSERT INTO tsga_ecu_variacion (ecv_ecu_id, ecv_nombre, ecv_descripcion, ecv_fecha_desde, ecv_total_creditos,
                                ecv_ent_id)
SELECT ecu.ecu_id, 'Malla 2020', 'Malla vigente de ' || pra.pra_nombre, DATE '2020-04-01', pra.pra_tot_uni_apr,
       pra.pra_responsable
FROM tsga_estructura_curricular ecu
JOIN tsga_programa_academico pra ON pra.pra_id = ecu.ecu_pra_id;

INSERT INTO tsga_oferta_etiqueta (oet_pac_id, oet_nombre)
SELECT pac_id, 'Oferta regular' FROM tsga_periodo_academico WHERE pac_codigo = '2026-1';

INSERT INTO tsga_oferta_variacion (ofv_pac_id, ofv_ecv_id, ofv_cee_id, ofv_oet_id)
SELECT oet.oet_pac_id, ecv.ecv_id, cee.cee_id, oet.oet_id
FROM tsga_programa_academico pra
JOIN tsga_estructura_curricular ecu ON ecu.ecu_pra_id = pra.pra_id
JOIN tsga_ecu_variacion ecv ON ecv.ecv_ecu_id = ecu.ecu_id
JOIN tsga_centro_stu_ejecucion cee ON cee.cee_pra_id = pra.pra_id
JOIN tsga_oferta_etiqueta oet ON oet.oet_nombre = 'Oferta regular'
WHERE pra.pra_codigo = 'PROG001';

-- Componentes: COE001 se oferta en el período activo, COE002 está reconocido en PROG002 y COE003
-- está en el sistema de estudio DIS002. Dos entradas del registro académico del estudiante
-- (cédula 1710034065) en PROG001.
INSERT INTO tsga_componente_educativo (coe_codigo, coe_nombre, coe_uop_id, coe_nac_id, coe_tipo, coe_numero_creditos)
SELECT componente.codigo, componente.nombre, uop.uop_id, nac.nac_id,
       (SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
        WHERE cat.cat_codigo = 'TIPOCOMPEDU' AND itc.itc_codigo = 'FORMAL'), componente.creditos
FROM (VALUES
    ('COE001', 'Programación I', 'Facultad de Ingeniería', 'PRE01', 4),
    ('COE002', 'Finanzas corporativas', 'Facultad de Ciencias Administrativas', 'POST01', 3),
    ('COE003', 'Matemática básica', 'Facultad de Ingeniería', 'PRE01', 5)) AS componente (codigo, nombre, unidad, nivel, creditos)
JOIN tsga_unidad_operativa uop ON uop.uop_nombre = componente.unidad
JOIN tsga_nivel_academico nac ON nac.nac_codigo = componente.nivel;

INSERT INTO tsga_componente_modalidad (cmo_coe_id, cmo_mod_id)
SELECT coe.coe_id, moda.mod_id
FROM tsga_componente_educativo coe
JOIN tsga_modalidad moda ON moda.mod_codigo = CASE WHEN coe.coe_codigo = 'COE002' THEN 'DISTANCIA' ELSE 'PRESENCIAL' END;

INSERT INTO tsga_oferta_componente (ofc_coe_id, ofc_pac_id, ofc_mod_id, ofc_oet_id, ofc_ent_id)
SELECT coe.coe_id, oet.oet_pac_id, moda.mod_id, oet.oet_id, (SELECT min(ent_id) FROM tsga_organizacion)
FROM tsga_componente_educativo coe
JOIN tsga_oferta_etiqueta oet ON oet.oet_nombre = 'Oferta regular'
JOIN tsga_modalidad moda ON moda.mod_codigo = 'PRESENCIAL'
WHERE coe.coe_codigo = 'COE001';

INSERT INTO tsga_coe_reconocimiento (cre_coe_id, cre_pra_id)
SELECT coe.coe_id, pra.pra_id
FROM tsga_componente_educativo coe
JOIN tsga_programa_academico pra ON pra.pra_codigo = 'PROG002'
WHERE coe.coe_codigo = 'COE002';

INSERT INTO tsga_coe_sistema_estudio (cse_coe_id, cse_sie_id)
SELECT coe.coe_id, sie.sie_id
FROM tsga_componente_educativo coe
JOIN tsga_sistema_estudio sie ON sie.sie_codigo = 'DIS002'
WHERE coe.coe_codigo = 'COE003';

INSERT INTO tsga_registro_academico (rea_ent_id, rea_pra_id, rea_coe_id, rea_mod_id, rea_pac_id, rea_grupo_origen,
                                     rea_unidades_aprob)
SELECT per.ent_id, pra.pra_id, coe.coe_id, pra.pra_mod_id, pac.pac_id, 'Paralelo A', coe.coe_numero_creditos
FROM tsga_persona per
JOIN tsga_programa_academico pra ON pra.pra_codigo = 'PROG001'
JOIN tsga_componente_educativo coe ON coe.coe_codigo IN ('COE001', 'COE003')
JOIN tsga_periodo_academico pac ON pac.pac_codigo = '2025-2'
WHERE per.per_primer_nombre = 'Juan' AND per.per_primer_apellido = 'Pérez';
