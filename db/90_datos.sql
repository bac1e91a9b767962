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

-- ILOG: el conjunto de reglas del reconocimiento (versión 1.0 vigente en 2012, 1.1 desde 2013) y
-- las publicaciones de su flujo. creation_date: DateTime.ToBinary del 1 de enero de 2012 y de 2013.
INSERT INTO ilog.ruleset (id, name, major_version, minor_version, creation_date, display_name, description) VALUES
    (1, 'ReglasReconocimiento', 1, 0, 634609728000000000, 'Reconocimiento 1.0', 'Fechas de las actividades del reconocimiento de estudios'),
    (2, 'ReglasReconocimiento', 1, 1, 634925952000000000, 'Reconocimiento 1.1', 'Fechas de las actividades del reconocimiento de estudios');
INSERT INTO ilog.ruleset_property (ruleset_id, name, value) VALUES
    (1, 'ruleset.engine', 'dotnet'),
    (2, 'ruleset.engine', 'dotnet');
INSERT INTO ilog.publicacion (pub_nombre, pub_ruta_ensamblado, pub_ruleset_id, pub_ruleset_name, pub_fecha_inicio, pub_fecha_vigencia) VALUES
    ('FlujoReconocimiento', 'Nortebex.Syllabus.Infrastructure.Bom.Ilog.dll', 1, 'Nortebex.Syllabus.Infrastructure.Bom.Ilog.ReglasReconocimiento', '2012-01-01', '2013-01-01'),
    ('FlujoReconocimiento', 'Nortebex.Syllabus.Infrastructure.Bom.Ilog.dll', 2, 'Nortebex.Syllabus.Infrastructure.Bom.Ilog.ReglasReconocimiento', '2013-01-01', '2014-01-01');
SELECT setval('ilog.ruleset_id_seq', 2);

-- Vocabulario de las reglas de reconocimiento: tipos de estudio, áreas, tipos de reconocimiento y
-- sus subtipos.
INSERT INTO tsga_tipo_estudio (tes_codigo, tes_nombre) VALUES
    ('PRE01', 'Pregrado'),
    ('POST01', 'Posgrado');
INSERT INTO tsga_area_formacion (afo_codigo, afo_nombre) VALUES
    ('TECNICA', 'Técnica'),
    ('ADMINISTRATIVA', 'Administrativa');
INSERT INTO tsga_tipo_rec_estudio (tre_codigo, tre_nombre) VALUES
    ('HOMOLOGACION', 'Homologación de estudios'),
    ('VALIDACION', 'Validación de conocimientos');
INSERT INTO tsga_tre_subtipo (str_tre_id, str_codigo, str_nombre)
SELECT tre.tre_id, subtipo.codigo, subtipo.nombre
FROM (VALUES
    ('HOMOLOGACION', 'INTERNA', 'Homologación interna'),
    ('HOMOLOGACION', 'EXTERNA', 'Homologación externa'),
    ('VALIDACION', 'EXAMEN', 'Examen de validación')) AS subtipo (tipo, codigo, nombre)
JOIN tsga_tipo_rec_estudio tre ON tre.tre_codigo = subtipo.tipo;
