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

-- Servicios, requisitos y ámbitos (issue 15): el servicio MATRICULA con sus actividades, los ámbitos
-- de la validación automática (sedes y créditos) y un requisito de matrícula.
INSERT INTO tsga_servicio (ser_codigo, ser_nombre, ser_descripcion) VALUES
    ('MATRICULA', 'Matrícula', 'Matrícula de estudiantes');

INSERT INTO tsga_ser_actividad (ase_ser_id, ase_codigo, ase_nombre)
SELECT ser.ser_id, actividad.codigo, actividad.nombre
FROM (VALUES
    ('VALAUTOMATICA', 'Validación automática'),
    ('TIPOVAL', 'Tipo de validación'),
    ('NUMATPROACAMOD', 'Programas por modalidad y nivel'),
    ('CRUCEHORARIO', 'Cruce de horarios'),
    ('ADMISIONEST', 'Admisión del estudiante')) AS actividad (codigo, nombre)
JOIN tsga_servicio ser ON ser.ser_codigo = 'MATRICULA';

INSERT INTO tsga_control_usuario (cui_codigo, cui_nombre) VALUES
    ('CMBSIMPLE', 'Lista simple'),
    ('CMBSELMUL', 'Lista de selección múltiple'),
    ('CHEBOX', 'Casilla'),
    ('TXTBOX', 'Texto'),
    ('NMBFIELD', 'Número');

INSERT INTO tsga_variable_negocio (vne_codigo, vne_nombre, vne_origen_dato, vne_cui_id)
SELECT variable.codigo, variable.nombre, variable.origen, cui.cui_id
FROM (VALUES
    ('SEDE', 'Sedes', 'TSGA_CENTRO_UNIVERSITARIO', 'CMBSELMUL'),
    ('CREDITOS', 'Créditos máximos', NULL, 'NMBFIELD')) AS variable (codigo, nombre, origen, control)
JOIN tsga_control_usuario cui ON cui.cui_codigo = variable.control;

INSERT INTO tsga_ambito_sistema (asi_ase_id, asi_vne_id, asi_tipo_ambito)
SELECT ase.ase_id, vne.vne_id, tam.itc_id
FROM (VALUES ('SEDE', 'ENTRADA'), ('CREDITOS', 'SALIDA')) AS ambito (variable, tipo)
JOIN tsga_ser_actividad ase ON ase.ase_codigo = 'VALAUTOMATICA'
JOIN tsga_variable_negocio vne ON vne.vne_codigo = ambito.variable
JOIN tadm_item_catalogo tam ON tam.itc_codigo = ambito.tipo
    AND tam.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'TIPOAMBITO')
ORDER BY vne.vne_id;

INSERT INTO tsga_proceso_validacion (pva_nombre) VALUES ('Validación de documentos');

INSERT INTO tsga_requisito (req_codigo, req_nombre, req_tipo_validacion, req_tipo_entrega, req_pva_id)
SELECT 'REQ001', 'Copia de la cédula', tva.itc_id, ten.itc_id, pva.pva_id
FROM tadm_item_catalogo tva
JOIN tadm_item_catalogo ten ON ten.itc_codigo = 'UNICA'
    AND ten.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'TIPOENTREGA')
JOIN tsga_proceso_validacion pva ON pva.pva_nombre = 'Validación de documentos'
WHERE tva.itc_codigo = 'MANUAL' AND tva.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'TIPOVALREQ');

INSERT INTO tsga_ser_requisito (srq_req_id, srq_ser_id)
SELECT req.req_id, ser.ser_id
FROM tsga_requisito req JOIN tsga_servicio ser ON ser.ser_codigo = 'MATRICULA'
WHERE req.req_codigo = 'REQ001';

INSERT INTO tsga_req_genero (rge_req_id, rge_genero)
SELECT req.req_id, gen.itc_id
FROM tsga_requisito req
JOIN tadm_item_catalogo gen ON gen.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'GENERO')
WHERE req.req_codigo = 'REQ001';

INSERT INTO tsga_req_aplica (rqa_req_id, rqa_tipo_estudiante)
SELECT req.req_id, tes.itc_id
FROM tsga_requisito req
JOIN tadm_item_catalogo tes ON tes.itc_codigo = 'NUEVO'
    AND tes.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'TIPOESTUDIANTE')
WHERE req.req_codigo = 'REQ001';

-- Columnas de la tabla de estudiantes que admiten atributos extendidos.
INSERT INTO tadm_tabla (tab_nombre) VALUES ('TSGA_ESTUDIANTE');

INSERT INTO tadm_columna (col_tab_id, col_nombre)
SELECT tab.tab_id, columna.nombre
FROM (VALUES ('EST_ATRIBUTO_1'), ('EST_ATRIBUTO_2'), ('EST_ATRIBUTO_3')) AS columna (nombre)
JOIN tadm_tabla tab ON tab.tab_nombre = 'TSGA_ESTUDIANTE';
