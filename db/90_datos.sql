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

-- Seguridad, sesiones, sistemas y parámetros (issue 10)
-- El sistema (Syllabus.Sistema.Code) y el canal (Syllabus.Sistema.Channel) de la aplicación web.
INSERT INTO tsga_sistema (sis_codigo, sis_nombre, sis_descripcion, sis_version_software) VALUES
    ('SYLLABUS', 'Nortebex Syllabus', 'Gestión académica', '1.0');

INSERT INTO tseg_canal (can_codigo, can_nombre, can_descripcion) VALUES
    ('WEB', 'Web', 'Aplicación web');

-- El administrador: su persona, usuario, cuenta (login administrador), activa en SYLLABUS, con los
-- roles ADMIN y ESTUDIANTE. Su contraseña la comprueba el sustituto del ingreso (App_Data/usuarios.txt).
INSERT INTO tsga_persona (per_primer_nombre, per_primer_apellido) VALUES ('Administrador', 'Syllabus');

INSERT INTO tseg_usuario (ent_id)
SELECT ent_id FROM tsga_persona WHERE per_primer_nombre = 'Administrador' AND per_primer_apellido = 'Syllabus';

INSERT INTO tseg_cuenta (cta_login, ent_id)
SELECT 'administrador', ent_id FROM tseg_usuario;

INSERT INTO tseg_cuenta_sistema (cta_id, sis_id, cts_estado_id)
SELECT cta.cta_id, sis.sis_id, est.itc_id
FROM tseg_cuenta cta
JOIN tsga_sistema sis ON sis.sis_codigo = 'SYLLABUS'
JOIN tadm_item_catalogo est ON est.itc_codigo = 'CUEACTIVA'
    AND est.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'ESTADOCUENTA')
WHERE cta.cta_login = 'administrador';

INSERT INTO tseg_rol (sis_id, rol_codigo, rol_nombre, rol_descripcion, rol_eliminacion)
SELECT sis.sis_id, rol.codigo, rol.nombre, rol.nombre, 'N'
FROM (VALUES
    ('ADMIN', 'Administrador'),
    ('ESTUDIANTE', 'Estudiante'),
    ('ASPIRANTE', 'Aspirante')) AS rol (codigo, nombre)
JOIN tsga_sistema sis ON sis.sis_codigo = 'SYLLABUS';

INSERT INTO tseg_usuario_rol (ent_id, rol_id)
SELECT cta.ent_id, rol.rol_id
FROM tseg_cuenta cta
JOIN tseg_rol rol ON rol.rol_codigo IN ('ADMIN', 'ESTUDIANTE')
WHERE cta.cta_login = 'administrador';

-- Acciones: la letra de cada IAction.
INSERT INTO tseg_accion (acc_codigo, acc_nombre) VALUES
    ('C', 'Crear'),
    ('O', 'Obtener'),
    ('A', 'Actualizar'),
    ('E', 'Eliminar'),
    ('X', 'Ejecutar');

-- Módulos y funcionalidades con los recursos que el código verifica: las clases de negocio (sus
-- reglas de tipo "Clase.Letra") y los recursos con nombre de las páginas.
INSERT INTO tseg_modulo (sis_id, mdl_codigo, mdl_nombre, mdl_descripcion)
SELECT sis.sis_id, modulo.codigo, modulo.nombre, modulo.nombre
FROM (VALUES
    ('ADMINISTRACION', 'Administración'),
    ('INFRAESTRUCTURA', 'Infraestructura')) AS modulo (codigo, nombre)
JOIN tsga_sistema sis ON sis.sis_codigo = 'SYLLABUS';

INSERT INTO tseg_funcionalidad (sis_id, mdl_id, trx_codigo_funcionalidad, trx_nombre, trx_descripcion, trx_url)
SELECT mdl.sis_id, mdl.mdl_id, fun.codigo, fun.nombre, fun.nombre, fun.url
FROM (VALUES
    ('ADMINISTRACION', 'ADMPERSONAS', 'Administración de personas', NULL),
    ('INFRAESTRUCTURA', 'EDIFICIOS', 'Edificios', 'Edificios.aspx')) AS fun (modulo, codigo, nombre, url)
JOIN tseg_modulo mdl ON mdl.mdl_codigo = fun.modulo;

INSERT INTO tseg_funcionalidad_recurso (trx_id, rfu_nombre)
SELECT trx.trx_id, recurso.nombre
FROM (VALUES
    ('ADMPERSONAS', 'Funcionalidad.AdministracionPersona'),
    ('ADMPERSONAS', 'Persona'),
    ('EDIFICIOS', 'Edificios.aspx'),
    ('EDIFICIOS', 'EdificioList'),
    ('EDIFICIOS', 'Edificio')) AS recurso (funcionalidad, nombre)
JOIN tseg_funcionalidad trx ON trx.trx_codigo_funcionalidad = recurso.funcionalidad;

INSERT INTO tseg_funcionalidad_accion (trx_id, acc_id)
SELECT trx.trx_id, acc.acc_id FROM tseg_funcionalidad trx CROSS JOIN tseg_accion acc;

-- El rol ADMIN puede todo en sus funcionalidades; ESTUDIANTE, nada.
INSERT INTO tseg_permiso (rol_id, tra_id, prm_nombre)
SELECT rol.rol_id, tra.tra_id, trx.trx_nombre || ' - ' || acc.acc_nombre
FROM tseg_funcionalidad_accion tra
JOIN tseg_funcionalidad trx ON trx.trx_id = tra.trx_id
JOIN tseg_accion acc ON acc.acc_id = tra.acc_id
JOIN tseg_rol rol ON rol.rol_codigo = 'ADMIN';

INSERT INTO tseg_menu_item (mit_codigo, mit_nombre, mit_descripcion, trx_id)
SELECT 'PRINCIPAL', trx.trx_nombre, trx.trx_descripcion, trx.trx_id
FROM tseg_funcionalidad trx WHERE trx.trx_codigo_funcionalidad = 'EDIFICIOS';

-- Parámetros: tamaño de página de las grillas y de dónde salen los permisos (S = del rol elegido
-- en la sesión web, N = los del usuario).
INSERT INTO tadm_parametro (par_codigo, par_nombre, par_descripcion, par_valor, par_editable) VALUES
    ('TAMAÑO_PAGINA_GRILLA', 'Tamaño de página de las grillas', 'Filas por página de las grillas', '10', 'S'),
    ('PERMISOS_ROL_ACTIVO', 'Permisos del rol activo', 'S: los permisos del rol elegido; N: los del usuario', 'N', 'S');
