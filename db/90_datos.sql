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

-- Catálogos, jerarquías y listas de consulta sin otro dueño
-- Un catálogo por cada código que nombra el código, con unos ítems y los que se buscan por código;
-- la jerarquía geográfica país -> provincia -> cantón -> ciudad -> parroquia con lugares reales.
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('ABREVTITULO', 'Abreviaturas de títulos'),
    ('ACEPTADMISION', 'Acepta admisión'),
    ('APLICAPRIMMAT', 'Aplica a primera matrícula'),
    ('AREA', 'Áreas de formación'),
    ('ATRTIPODAT', 'Tipos de dato de los atributos'),
    ('BENEFICIARIO', 'Beneficiarios'),
    ('CARRERACOL', 'Especialidades del colegio'),
    ('CATEGDOCUM', 'Categorías de documentos'),
    ('CATMOTIMP', 'Categorías de motivos de impedimento'),
    ('CATPARAM', 'Categorías de parámetros'),
    ('CATREQ', 'Categorías de requisitos'),
    ('CLUBDEPORTIVO', 'Clubes deportivos'),
    ('COLEGIO', 'Colegios'),
    ('DIAS', 'Días de la semana'),
    ('DISCAPAC', 'Discapacidades'),
    ('DUR', 'Duraciones'),
    ('ESTADOACTSERV', 'Estados de activación de servicios'),
    ('ESTADOCIV', 'Estados civiles'),
    ('ESTADOCOESOLMAT', 'Estados de componentes en solicitudes de matrícula'),
    ('ESTADOCUENTA', 'Estados de las cuentas'),
    ('ESTADOMATACAD', 'Estados de matrículas académicas'),
    ('ESTADOPROGEXP', 'Estados de variaciones del expediente'),
    ('ESTADOSESION', 'Estados de las sesiones'),
    ('ESTADOSOLMAT', 'Estados de solicitudes de matrícula'),
    ('ESTADOSOLRECON', 'Estados de solicitudes de reconocimiento'),
    ('ESTADOSPROGACAD', 'Estados de los programas académicos'),
    ('ESTADOTRAMCAN', 'Estados de canales de trámites'),
    ('ESTAPROBCOE', 'Estados de aprobación de componentes'),
    ('ESTCOEMATACAD', 'Estados de componentes en matrículas académicas'),
    ('ESTRESULRECEST', 'Estados de resultados de reconocimiento'),
    ('FORMAPAGO', 'Formas de pago'),
    ('FORMIMPART', 'Formas de impartir'),
    ('GENERO', 'Géneros'),
    ('GRADOACADEMICO', 'Grados académicos'),
    ('HORASDIA', 'Horas del día'),
    ('IDENTPRINC', 'Tipos de identificación'),
    ('JORNADA', 'Jornadas'),
    ('MOTCAMBIO', 'Motivos de cambio'),
    ('NACIONALID', 'Nacionalidades'),
    ('NIVINSTRUCCION', 'Niveles de instrucción'),
    ('NUMEROMAT', 'Números de matrícula'),
    ('OPERADORAS', 'Operadoras telefónicas'),
    ('PAISES', 'Países'),
    ('PARENTESCO', 'Parentescos'),
    ('PARTE', 'Partes de componentes educativos'),
    ('PARTIPDATO', 'Tipos de dato de parámetros'),
    ('PROFESION', 'Profesiones'),
    ('RANGOINGRESOS', 'Rangos de ingresos'),
    ('REPTRAMITE', 'Reportes de trámites'),
    ('ROLCOMPONENTE', 'Roles de componentes'),
    ('TIPOAMBITO', 'Tipos de ámbito'),
    ('TIPOBENEFI', 'Tipos de postulante'),
    ('TIPOBENEFICIO', 'Tipos de beneficio'),
    ('TIPOCOMPEDU', 'Tipos de componente educativo'),
    ('TIPOCORREO', 'Tipos de correo'),
    ('TIPODEUDOR', 'Tipos de deudor'),
    ('TIPODIRECC', 'Tipos de dirección'),
    ('TIPODOCGEN', 'Tipos de documento'),
    ('TIPOEMPLEO', 'Tipos de empleo'),
    ('TIPOENTE', 'Tipos de ente'),
    ('TIPOENTREGA', 'Tipos de entrega'),
    ('TIPOESCALACALIF', 'Tipos de escala de calificación'),
    ('TIPOESTUDIANTE', 'Tipos de estudiante'),
    ('TIPOETNIA', 'Etnias'),
    ('TIPOEVALUA', 'Tipos de evaluación'),
    ('TIPOFINESTUDIOS', 'Tipos de financiamiento de estudios'),
    ('TIPOMATRIC', 'Tipos de matrícula'),
    ('TIPOORG', 'Tipos de organización'),
    ('TIPOPAGO', 'Tipos de pago de recaudación'),
    ('TIPOREPORTE', 'Tipos de reporte'),
    ('TIPOSANGRE', 'Tipos de sangre'),
    ('TIPOTELEFO', 'Tipos de teléfono'),
    ('TIPOTRAMITE', 'Tipos de trámite'),
    ('TIPOUSR', 'Roles de persona'),
    ('TIPOVALMAT', 'Tipos de validación de matrícula'),
    ('TIPOVALREQ', 'Tipos de validación de requisitos'),
    ('TIPOVIVIENDA', 'Tipos de vivienda'),
    ('TIPREFPAG', 'Tipos de pago'),
    ('TUNIDADOPE', 'Tipos de unidad operativa'),
    ('VIVECON', 'Con quién vive'),
    ('VIVIENDASERV', 'Servicios de la vivienda'),
    ('ZONARESIDE', 'Zonas de residencia');

INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('PROVINCIA', 'Provincias'),
    ('CANTON', 'Cantones'),
    ('CIUDAD', 'Ciudades'),
    ('PARROQUIA', 'Parroquias');

UPDATE tadm_catalogo hijo SET cat_padre = padre.cat_id
FROM (VALUES
    ('PROVINCIA', 'PAISES'),
    ('CANTON', 'PROVINCIA'),
    ('CIUDAD', 'CANTON'),
    ('PARROQUIA', 'CANTON')) AS jerarquia (hijo, padre)
JOIN tadm_catalogo padre ON padre.cat_codigo = jerarquia.padre
WHERE hijo.cat_codigo = jerarquia.hijo;

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('ABREVTITULO', 'ING', 'Ing.'), ('ABREVTITULO', 'LIC', 'Lic.'), ('ABREVTITULO', 'DR', 'Dr.'),
    ('ACEPTADMISION', 'S', 'Sí'), ('ACEPTADMISION', 'N', 'No'),
    ('APLICAPRIMMAT', 'S', 'Sí'), ('APLICAPRIMMAT', 'N', 'No'),
    ('AREA', 'TECNICA', 'Técnica'), ('AREA', 'ADMINISTRATIVA', 'Administrativa'),
    ('ATRTIPODAT', 'TDTEXTO', 'Texto'), ('ATRTIPODAT', 'TDNUMERO', 'Número'), ('ATRTIPODAT', 'TDFECHA', 'Fecha'),
    ('BENEFICIARIO', 'ESTUDIANTE', 'Estudiante'), ('BENEFICIARIO', 'FAMILIAR', 'Familiar'),
    ('CARRERACOL', 'ND', 'No definido'), ('CARRERACOL', 'CIENCIAS', 'Ciencias'),
    ('CARRERACOL', 'CONTABILIDAD', 'Contabilidad'), ('CARRERACOL', 'INFORMATICA', 'Informática'),
    ('CATEGDOCUM', 'ACADEMICO', 'Académico'), ('CATEGDOCUM', 'PERSONAL', 'Personal'),
    ('CATMOTIMP', 'ACADEMICO', 'Académico'), ('CATMOTIMP', 'FINANCIERO', 'Financiero'),
    ('CATPARAM', 'GENERAL', 'General'), ('CATPARAM', 'SEGURIDAD', 'Seguridad'),
    ('CATREQ', 'REQING', 'Requisito de ingreso'), ('CATREQ', 'REQBEC', 'Requisito de beca'),
    ('CATREQ', 'REQRECESTUDIO', 'Requisito de reconocimiento de estudios'),
    ('CATREQ', 'REQRPRA', 'Requisito de programa académico'),
    ('CLUBDEPORTIVO', 'FUTBOL', 'Club de fútbol'), ('CLUBDEPORTIVO', 'BASQUET', 'Club de básquet'),
    ('COLEGIO', 'ND', 'No definido'), ('COLEGIO', 'MEJIA', 'Colegio Nacional Mejía'),
    ('COLEGIO', 'VICENTEROCAFUERTE', 'Colegio Vicente Rocafuerte'),
    ('DIAS', 'LUNES', 'Lunes'), ('DIAS', 'MARTES', 'Martes'), ('DIAS', 'MIERCOLES', 'Miércoles'),
    ('DIAS', 'JUEVES', 'Jueves'), ('DIAS', 'VIERNES', 'Viernes'), ('DIAS', 'SABADO', 'Sábado'),
    ('DISCAPAC', 'NINGUNA', 'Ninguna'), ('DISCAPAC', 'FISICA', 'Física'), ('DISCAPAC', 'VISUAL', 'Visual'),
    ('DISCAPAC', 'AUDITIVA', 'Auditiva'),
    ('DUR', 'SEMESTRE', 'Semestre'), ('DUR', 'ANIO', 'Año'),
    ('ESTADOACTSERV', 'NOTIFICADO', 'Notificado'), ('ESTADOACTSERV', 'SINNOTIFICAR', 'Sin notificar'),
    ('ESTADOCIV', 'SOLTERO', 'Soltero(a)'), ('ESTADOCIV', 'CASADO', 'Casado(a)'),
    ('ESTADOCIV', 'DIVORCIADO', 'Divorciado(a)'), ('ESTADOCIV', 'VIUDO', 'Viudo(a)'),
    ('ESTADOCIV', 'UNIONLIBRE', 'Unión libre'),
    ('ESTADOCOESOLMAT', 'SOLICITADO', 'Solicitado'), ('ESTADOCOESOLMAT', 'ACEPTADO', 'Aceptado'),
    ('ESTADOCOESOLMAT', 'CANCELADO', 'Cancelado'),
    ('ESTADOCUENTA', 'CUEACTIVA', 'Activa'), ('ESTADOCUENTA', 'CUEINACTIVA', 'Inactiva'),
    ('ESTADOCUENTA', 'CUEBLOQUEADA', 'Bloqueada'), ('ESTADOCUENTA', 'CUECADUCADA', 'Caducada'),
    ('ESTADOMATACAD', 'CREADA', 'Creada'), ('ESTADOMATACAD', 'LEGALIZADA', 'Legalizada'),
    ('ESTADOMATACAD', 'ANULADA', 'Anulada'),
    ('ESTADOPROGEXP', 'ACTIVO', 'Activo'), ('ESTADOPROGEXP', 'INACTIVO', 'Inactivo'),
    ('ESTADOPROGEXP', 'ABANDONO', 'Abandono'), ('ESTADOPROGEXP', 'DESERCION', 'Deserción'),
    ('ESTADOPROGEXP', 'EGRESADO', 'Egresado'), ('ESTADOPROGEXP', 'GRADUADO', 'Graduado'),
    ('ESTADOSESION', 'ACTIVA', 'Activa'), ('ESTADOSESION', 'FINALIZADA', 'Finalizada'),
    ('ESTADOSOLMAT', 'REGISTRADA', 'Registrada'), ('ESTADOSOLMAT', 'SOLICITADA', 'Solicitada'),
    ('ESTADOSOLMAT', 'ENPROCESO', 'En proceso'), ('ESTADOSOLMAT', 'ACEPTADA', 'Aceptada'),
    ('ESTADOSOLMAT', 'CANCELADA', 'Cancelada'),
    ('ESTADOSOLRECON', 'REGISTRADA', 'Registrada'), ('ESTADOSOLRECON', 'EVALUADA', 'Evaluada'),
    ('ESTADOSPROGACAD', 'ACTIVO', 'Activo'), ('ESTADOSPROGACAD', 'INACTIVO', 'Inactivo'),
    ('ESTADOTRAMCAN', 'ACTIVO', 'Activo'), ('ESTADOTRAMCAN', 'INACTIVO', 'Inactivo'),
    ('ESTAPROBCOE', 'APROBADA', 'Aprobada'), ('ESTAPROBCOE', 'REPROBADO', 'Reprobado'),
    ('ESTAPROBCOE', 'REPROBADOFALTA', 'Reprobado por faltas'), ('ESTAPROBCOE', 'HOMOLOGADO', 'Homologado'),
    ('ESTAPROBCOE', 'VALIDADO', 'Validado'), ('ESTAPROBCOE', 'REVALIDADO', 'Revalidado'),
    ('ESTAPROBCOE', 'PORAPROBAR', 'Por aprobar'),
    ('ESTCOEMATACAD', 'ACEPTADO', 'Aceptado'), ('ESTCOEMATACAD', 'ANULADO', 'Anulado'),
    ('ESTRESULRECEST', 'INGRESADO', 'Ingresado'), ('ESTRESULRECEST', 'EVALUADA', 'Evaluada'),
    ('ESTRESULRECEST', 'ENPROCESO', 'En proceso'), ('ESTRESULRECEST', 'ESPERANDOPAGO', 'Esperando pago'),
    ('ESTRESULRECEST', 'RECONOCIDA', 'Reconocida'),
    ('FORMAPAGO', 'EFECTIVO', 'Efectivo'), ('FORMAPAGO', 'TARJETA', 'Tarjeta de crédito'),
    ('FORMAPAGO', 'TRANSFERENCIA', 'Transferencia'),
    ('FORMIMPART', 'TEORICA', 'Teórica'), ('FORMIMPART', 'PRACTICA', 'Práctica'),
    ('GENERO', 'M', 'Masculino'), ('GENERO', 'F', 'Femenino'),
    ('GRADOACADEMICO', 'BACHILLERATO', 'Bachillerato'), ('GRADOACADEMICO', 'TERCERNIVEL', 'Tercer nivel'),
    ('GRADOACADEMICO', 'CUARTONIVEL', 'Cuarto nivel'),
    ('HORASDIA', '07:00', '07:00'), ('HORASDIA', '08:00', '08:00'), ('HORASDIA', '09:00', '09:00'),
    ('HORASDIA', '10:00', '10:00'),
    ('IDENTPRINC', 'CED', 'Cédula'), ('IDENTPRINC', 'RUC', 'RUC'), ('IDENTPRINC', 'PAS', 'Pasaporte'),
    ('IDENTPRINC', 'DNI', 'DNI'),
    ('JORNADA', 'MATUTINA', 'Matutina'), ('JORNADA', 'VESPERTINA', 'Vespertina'), ('JORNADA', 'NOCTURNA', 'Nocturna'),
    ('MOTCAMBIO', 'PERSONAL', 'Personal'), ('MOTCAMBIO', 'LABORAL', 'Laboral'),
    ('NACIONALID', 'ND', 'No definido'), ('NACIONALID', 'ECUATORIANA', 'Ecuatoriana'),
    ('NACIONALID', 'COLOMBIANA', 'Colombiana'), ('NACIONALID', 'PERUANA', 'Peruana'),
    ('NIVINSTRUCCION', 'PRIMARIA', 'Primaria'), ('NIVINSTRUCCION', 'SECUNDARIA', 'Secundaria'),
    ('NIVINSTRUCCION', 'SUPERIOR', 'Superior'), ('NIVINSTRUCCION', 'POSTGRADO', 'Postgrado'),
    ('NUMEROMAT', 'PRIMERA', 'Primera'), ('NUMEROMAT', 'SEGUNDOADEL', 'Segunda en adelante'),
    ('OPERADORAS', 'CLARO', 'Claro'), ('OPERADORAS', 'MOVISTAR', 'Movistar'), ('OPERADORAS', 'CNT', 'CNT'),
    ('PAISES', 'ECU', 'Ecuador'), ('PAISES', 'COL', 'Colombia'), ('PAISES', 'PER', 'Perú'),
    ('PARENTESCO', 'PADRE', 'Padre'), ('PARENTESCO', 'MADRE', 'Madre'), ('PARENTESCO', 'HERMANO', 'Hermano(a)'),
    ('PARENTESCO', 'CONYUGE', 'Cónyuge'),
    ('PARTE', 'TEORIA', 'Teoría'), ('PARTE', 'PRACTICA', 'Práctica'),
    ('PARTIPDATO', 'ENTERO', 'Entero'), ('PARTIPDATO', 'DECIMAL', 'Decimal'), ('PARTIPDATO', 'TEXTO', 'Texto'),
    ('PARTIPDATO', 'FECHA', 'Fecha'),
    ('PROFESION', 'INGENIERO', 'Ingeniero'), ('PROFESION', 'MEDICO', 'Médico'), ('PROFESION', 'ABOGADO', 'Abogado'),
    ('RANGOINGRESOS', 'HASTA500', 'Hasta 500'), ('RANGOINGRESOS', 'DE500A1000', 'De 500 a 1000'),
    ('RANGOINGRESOS', 'MAS1000', 'Más de 1000'),
    ('REPTRAMITE', 'REP_ESTSOLTRAM', 'Estado de solicitudes de trámites'),
    ('ROLCOMPONENTE', 'NORMAL', 'Normal'), ('ROLCOMPONENTE', 'INTEGRADO', 'Integrado'),
    ('ROLCOMPONENTE', 'INTEGRADOR', 'Integrador'),
    ('TIPOAMBITO', 'ENTRADA', 'Entrada'), ('TIPOAMBITO', 'SALIDA', 'Salida'),
    ('TIPOBENEFI', 'NUEVO', 'Nuevo'), ('TIPOBENEFI', 'RENOVACION', 'Renovación'),
    ('TIPOBENEFICIO', 'PORCENTUAL', 'Porcentual'), ('TIPOBENEFICIO', 'FIJO', 'Fijo'),
    ('TIPOCOMPEDU', 'FORMAL', 'Formal'), ('TIPOCOMPEDU', 'INFORMAL', 'Informal'),
    ('TIPOCORREO', 'PRINCIPAL', 'Principal'), ('TIPOCORREO', 'CALTERNO', 'Alterno'),
    ('TIPODEUDOR', 'TITULAR', 'Titular'), ('TIPODEUDOR', 'GARANTE', 'Garante'),
    ('TIPODIRECC', 'DOMICILIO', 'Domicilio'), ('TIPODIRECC', 'PROCEDENCI', 'Procedencia'),
    ('TIPODIRECC', 'TRABAJO', 'Trabajo'),
    ('TIPODOCGEN', 'DOCACAD', 'Documento académico'), ('TIPODOCGEN', 'DOCPERSONAL', 'Documento personal'),
    ('TIPOEMPLEO', 'PUBLICO', 'Público'), ('TIPOEMPLEO', 'PRIVADO', 'Privado'), ('TIPOEMPLEO', 'OTRO', 'Otro'),
    ('TIPOENTE', 'PERSONA', 'Persona'), ('TIPOENTE', 'ORGANIZACI', 'Organización'),
    ('TIPOENTREGA', 'UNICA', 'Única'), ('TIPOENTREGA', 'RECURRENTE', 'Recurrente'),
    ('TIPOESCALACALIF', 'NUM', 'Números'), ('TIPOESCALACALIF', 'LET', 'Letras'),
    ('TIPOESTUDIANTE', 'NUEVO', 'Nuevo'), ('TIPOESTUDIANTE', 'REGULAR', 'Regular'),
    ('TIPOESTUDIANTE', 'EXTRANJERO', 'Extranjero'),
    ('TIPOETNIA', 'MESTIZO', 'Mestizo'), ('TIPOETNIA', 'INDIGENA', 'Indígena'),
    ('TIPOETNIA', 'AFROECUATORIANO', 'Afroecuatoriano'), ('TIPOETNIA', 'BLANCO', 'Blanco'),
    ('TIPOEVALUA', '1000', 'EN CURSO'), ('TIPOEVALUA', 'FINAL', 'Final'),
    ('TIPOFINESTUDIOS', 'PROPIO', 'Recursos propios'), ('TIPOFINESTUDIOS', 'FAMILIAR', 'Familiar'),
    ('TIPOFINESTUDIOS', 'BECA', 'Beca'), ('TIPOFINESTUDIOS', 'CREDITO', 'Crédito educativo'),
    ('TIPOMATRIC', 'ORDINARIA', 'Ordinaria'), ('TIPOMATRIC', 'EXTRAORDINARIA', 'Extraordinaria'),
    ('TIPOMATRIC', 'ESPECIAL', 'Especial'),
    ('TIPOORG', 'EDUCATIVA', 'Educativa'), ('TIPOORG', 'COLEGIO', 'Colegio'),
    ('TIPOORG', 'ENTEEMISOR', 'Ente emisor de resoluciones'), ('TIPOORG', 'CERTIFICADORA', 'Certificadora'),
    ('TIPOPAGO', 'VENTANILLA', 'Ventanilla'), ('TIPOPAGO', 'ENLINEA', 'En línea'),
    ('TIPOREPORTE', 'REPORTEPORPARALELO', 'Reporte por paralelo'),
    ('TIPOREPORTE', 'REPORTEPORVARPROG', 'Reporte por variación de programa'),
    ('TIPOSANGRE', 'OPOS', 'O+'), ('TIPOSANGRE', 'ONEG', 'O-'), ('TIPOSANGRE', 'APOS', 'A+'),
    ('TIPOSANGRE', 'BPOS', 'B+'), ('TIPOSANGRE', 'ABPOS', 'AB+'),
    ('TIPOTELEFO', 'CONVENCIONAL', 'Convencional'), ('TIPOTELEFO', 'CELULAR', 'Celular'),
    ('TIPOTRAMITE', 'TRAMSOLMAT', 'Solicitud de matrícula'), ('TIPOTRAMITE', 'CERTIFICADO', 'Certificado'),
    ('TIPOUSR', 'USUARIO', 'Usuario'), ('TIPOUSR', 'ESTUDIANTE', 'Estudiante'), ('TIPOUSR', 'DOCENTE', 'Docente'),
    ('TIPOUSR', 'EMPLEADO', 'Empleado'),
    ('TIPOVALMAT', 'AUTOMATICA', 'Automática'), ('TIPOVALMAT', 'MANUAL', 'Manual'),
    ('TIPOVALREQ', 'MANUAL', 'Manual'), ('TIPOVALREQ', 'SINVALIDACION', 'Sin validación'),
    ('TIPOVIVIENDA', 'PROPIA', 'Propia'), ('TIPOVIVIENDA', 'ARRENDADA', 'Arrendada'),
    ('TIPOVIVIENDA', 'PRESTADA', 'Prestada'),
    ('TIPREFPAG', 'CONTADO', 'Contado'), ('TIPREFPAG', 'CREDITO', 'Crédito'),
    ('TUNIDADOPE', 'FACULTAD', 'Facultad'), ('TUNIDADOPE', 'ESCUELAS', 'Escuela'),
    ('TUNIDADOPE', 'DEPARTAMENTO', 'Departamento'),
    ('VIVECON', 'PADRES', 'Padres'), ('VIVECON', 'SOLO', 'Solo'), ('VIVECON', 'CONYUGE', 'Cónyuge'),
    ('VIVIENDASERV', 'AGUA', 'Agua potable'), ('VIVIENDASERV', 'LUZ', 'Luz eléctrica'),
    ('VIVIENDASERV', 'INTERNET', 'Internet'),
    ('ZONARESIDE', 'URBANA', 'Urbana'), ('ZONARESIDE', 'RURAL', 'Rural'),
    ('PROVINCIA', 'PICHINCHA', 'Pichincha'), ('PROVINCIA', 'GUAYAS', 'Guayas'), ('PROVINCIA', 'AZUAY', 'Azuay'),
    ('PROVINCIA', 'ANTIOQUIA', 'Antioquia'), ('PROVINCIA', 'NOAPLICA', 'No aplica'),
    ('CANTON', 'QUITO', 'Quito'), ('CANTON', 'RUMINAHUI', 'Rumiñahui'), ('CANTON', 'GUAYAQUIL', 'Guayaquil'),
    ('CANTON', 'CUENCA', 'Cuenca'), ('CANTON', 'MEDELLIN', 'Medellín'),
    ('CIUDAD', 'QUITO', 'Quito'), ('CIUDAD', 'SANGOLQUI', 'Sangolquí'), ('CIUDAD', 'GUAYAQUIL', 'Guayaquil'),
    ('CIUDAD', 'CUENCA', 'Cuenca'), ('CIUDAD', 'MEDELLIN', 'Medellín'),
    ('PARROQUIA', 'NODEFINIDO', 'No definido'), ('PARROQUIA', 'INAQUITO', 'Iñaquito'),
    ('PARROQUIA', 'CHAUPICRUZ', 'Chaupicruz'), ('PARROQUIA', 'SANGOLQUI', 'Sangolquí'),
    ('PARROQUIA', 'TARQUI', 'Tarqui'), ('PARROQUIA', 'ELSAGRARIO', 'El Sagrario')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo;

-- Cada lugar bajo el lugar que lo contiene.
UPDATE tadm_item_catalogo hijo SET itc_id_padre = padre.itc_id
FROM (VALUES
    ('PROVINCIA', 'PICHINCHA', 'PAISES', 'ECU'), ('PROVINCIA', 'GUAYAS', 'PAISES', 'ECU'),
    ('PROVINCIA', 'AZUAY', 'PAISES', 'ECU'), ('PROVINCIA', 'NOAPLICA', 'PAISES', 'ECU'),
    ('PROVINCIA', 'ANTIOQUIA', 'PAISES', 'COL'),
    ('CANTON', 'QUITO', 'PROVINCIA', 'PICHINCHA'), ('CANTON', 'RUMINAHUI', 'PROVINCIA', 'PICHINCHA'),
    ('CANTON', 'GUAYAQUIL', 'PROVINCIA', 'GUAYAS'), ('CANTON', 'CUENCA', 'PROVINCIA', 'AZUAY'),
    ('CANTON', 'MEDELLIN', 'PROVINCIA', 'ANTIOQUIA'),
    ('CIUDAD', 'QUITO', 'CANTON', 'QUITO'), ('CIUDAD', 'SANGOLQUI', 'CANTON', 'RUMINAHUI'),
    ('CIUDAD', 'GUAYAQUIL', 'CANTON', 'GUAYAQUIL'), ('CIUDAD', 'CUENCA', 'CANTON', 'CUENCA'),
    ('CIUDAD', 'MEDELLIN', 'CANTON', 'MEDELLIN'),
    ('PARROQUIA', 'INAQUITO', 'CANTON', 'QUITO'), ('PARROQUIA', 'CHAUPICRUZ', 'CANTON', 'QUITO'),
    ('PARROQUIA', 'SANGOLQUI', 'CANTON', 'RUMINAHUI'), ('PARROQUIA', 'TARQUI', 'CANTON', 'GUAYAQUIL'),
    ('PARROQUIA', 'ELSAGRARIO', 'CANTON', 'CUENCA')) AS lugar (catalogo, codigo, catalogo_padre, codigo_padre)
JOIN tadm_catalogo cat ON cat.cat_codigo = lugar.catalogo
JOIN tadm_catalogo cpa ON cpa.cat_codigo = lugar.catalogo_padre
JOIN tadm_item_catalogo padre ON padre.itc_cat_id = cpa.cat_id AND padre.itc_codigo = lugar.codigo_padre
WHERE hijo.itc_cat_id = cat.cat_id AND hijo.itc_codigo = lugar.codigo;

INSERT INTO tsga_escala (esc_nombre) VALUES
    ('Escala de 0 a 10'),
    ('Escala de 0 a 20');

INSERT INTO tsga_tutoria (tut_nombre) VALUES
    ('Tutoría presencial'),
    ('Tutoría virtual');

INSERT INTO tsga_tac_estado (tae_codigo, tae_nombre, tae_descripcion) VALUES
    ('REGISTRADA', 'Registrada', 'Solicitud registrada'),
    ('EVALUANDOSE', 'Evaluándose', 'Solicitud en evaluación'),
    ('AUTORIZADA', 'Autorizada', 'Solicitud autorizada'),
    ('RECHAZADA', 'Rechazada', 'Solicitud rechazada');

-- Personas, estudiantes, empleados y organizaciones
-- El estudiante Juan Carlos Pérez López (cédula 1710034065) con dirección ubicada, teléfono, correo,
-- formación y empleo; la empleada Ana Lucía Torres Ríos; la organización educativa UCE, donde él
-- estudió, y un banco. pg_temp.item da el id del ítem de un catálogo por sus códigos.
CREATE FUNCTION pg_temp.item(ec_catalogo text, ec_item text) RETURNS integer LANGUAGE sql AS $$
    SELECT itc.itc_id FROM tadm_item_catalogo itc JOIN tadm_catalogo cat ON cat.cat_id = itc.itc_cat_id
    WHERE cat.cat_codigo = ec_catalogo AND itc.itc_codigo = ec_item
$$;

UPDATE tsga_persona SET ent_tipo_ente_id = pg_temp.item('TIPOENTE', 'PERSONA'),
    ent_nacionalidad_id = pg_temp.item('NACIONALID', 'ECUATORIANA'),
    ent_nombre = concat_ws(' ', per_primer_nombre, per_primer_apellido);

INSERT INTO tsga_persona (ent_tipo_ente_id, ent_identificacion_tipo_id, ent_identificacion, ent_nacionalidad_id,
                          ent_nombre, per_primer_nombre, per_segundo_nombre, per_primer_apellido, per_segundo_apellido,
                          per_estado_civil_id, per_genero_id, per_tipo_sangre_id, per_fecha_nacimiento,
                          per_pais_nacimiento_id, per_provincia_nacimiento_id, per_canton_nacimiento_id, per_residente)
SELECT pg_temp.item('TIPOENTE', 'PERSONA'), pg_temp.item('IDENTPRINC', 'CED'), persona.identificacion,
       pg_temp.item('NACIONALID', 'ECUATORIANA'), concat_ws(' ', persona.apellido1, persona.apellido2, persona.nombre1,
       persona.nombre2), persona.nombre1, persona.nombre2, persona.apellido1, persona.apellido2,
       pg_temp.item('ESTADOCIV', 'SOLTERO'), pg_temp.item('GENERO', persona.genero), pg_temp.item('TIPOSANGRE', 'OPOS'),
       persona.nacimiento, pg_temp.item('PAISES', 'ECU'), pg_temp.item('PROVINCIA', 'PICHINCHA'),
       pg_temp.item('CANTON', 'QUITO'), 'S'
FROM (VALUES
    ('1710034065', 'Juan', 'Carlos', 'Pérez', 'López', 'M', timestamp '2000-05-14'),
    ('1712345675', 'Ana', 'Lucía', 'Torres', 'Ríos', 'F', timestamp '1985-09-02')) AS persona (identificacion, nombre1,
                                                                                        nombre2, apellido1, apellido2,
                                                                                        genero, nacimiento);

-- El tipo de organización BANCOS (BancosLookup), que el catálogo TIPOORG aún no trae.
INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat_id, 'BANCOS', 'Banco', 'Banco' FROM tadm_catalogo WHERE cat_codigo = 'TIPOORG'
ON CONFLICT (itc_cat_id, itc_codigo) DO NOTHING;

INSERT INTO tsga_organizacion (ent_tipo_ente_id, ent_identificacion_tipo_id, ent_identificacion, ent_nacionalidad_id,
                               org_codigo, org_nombre_legal, org_nombre_comercial, org_descripcion)
SELECT pg_temp.item('TIPOENTE', 'ORGANIZACI'), pg_temp.item('IDENTPRINC', 'RUC'), org.ruc,
       pg_temp.item('NACIONALID', 'ECUATORIANA'), org.codigo, org.legal, org.comercial, org.descripcion
FROM (VALUES
    ('1760001550001', 'UCE', 'UNIVERSIDAD CENTRAL DEL ECUADOR', 'UNIVERSIDAD CENTRAL', 'Universidad pública de Quito'),
    ('0990005737001', 'BPAC', 'BANCO DEL PACÍFICO S.A.', 'BANCO DEL PACÍFICO', 'Banco'))
    AS org (ruc, codigo, legal, comercial, descripcion);

INSERT INTO tsga_organizacion_tipo (ort_org_id, ort_tipo)
SELECT org.ent_id, pg_temp.item('TIPOORG', tipo.codigo)
FROM (VALUES ('UCE', 'EDUCATIVA'), ('BPAC', 'BANCOS')) AS tipo (org, codigo)
JOIN tsga_organizacion org ON org.org_codigo = tipo.org;

-- Todos los entes (personas y organizaciones), para las filas que los nombran por identificación.
CREATE VIEW pg_temp.ente AS
SELECT ent_id, ent_identificacion FROM tsga_persona
UNION ALL
SELECT ent_id, ent_identificacion FROM tsga_organizacion;

INSERT INTO tsga_estudiante (ent_id, edt_etnia, ipd_tipo_vivienda, ipd_ingreso_mensual, ipd_num_per_nucleo_familiar)
SELECT ent_id, pg_temp.item('TIPOETNIA', 'MESTIZO'), pg_temp.item('TIPOVIVIENDA', 'PROPIA'),
       pg_temp.item('RANGOINGRESOS', 'DE500A1000'), 4
FROM tsga_persona WHERE ent_identificacion = '1710034065';

INSERT INTO tsga_persona_rol (pro_ent_id, pro_rol_id)
SELECT ent.ent_id, pg_temp.item('TIPOUSR', rol.codigo)
FROM (VALUES ('1710034065', 'ESTUDIANTE'), ('1712345675', 'EMPLEADO')) AS rol (identificacion, codigo)
JOIN pg_temp.ente ent ON ent.ent_identificacion = rol.identificacion;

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
JOIN pg_temp.ente ent ON ent.ent_identificacion = direccion.identificacion;

INSERT INTO tsga_telefono (tel_ent_id, tel_operadora, tel_codigo_pais, tel_codigo_local, tel_numero_usuario, tel_tipo)
SELECT ent.ent_id, pg_temp.item('OPERADORAS', telefono.operadora), '593', telefono.local, telefono.numero,
       pg_temp.item('TIPOTELEFO', telefono.tipo)
FROM (VALUES
    ('1710034065', 'CLARO', '9', '87654321', 'CELULAR'),
    ('1712345675', 'CNT', '2', '2456789', 'CONVENCIONAL'),
    ('1760001550001', 'CNT', '2', '2521000', 'CONVENCIONAL')) AS telefono (identificacion, operadora, local, numero, tipo)
JOIN pg_temp.ente ent ON ent.ent_identificacion = telefono.identificacion;

INSERT INTO tsga_correo_electronico (cel_ent_id, cel_mail, cel_tipo)
SELECT ent.ent_id, correo.mail, pg_temp.item('TIPOCORREO', 'PRINCIPAL')
FROM (VALUES ('1710034065', 'juan.perez@correo.ec'), ('1712345675', 'ana.torres@nortebex.ec')) AS correo (identificacion, mail)
JOIN pg_temp.ente ent ON ent.ent_identificacion = correo.identificacion;

INSERT INTO tsga_formacion_academica (fac_ent_id, fac_ent_id_org, fac_nombre_titulo, fac_grado_academico,
                                      fac_puntaje_graduacion, fac_grado_ciclo, fac_abr_titulo, fac_titulo_principal)
SELECT est.ent_id, org.ent_id, 'BACHILLER EN CIENCIAS', pg_temp.item('GRADOACADEMICO', 'TERCERNIVEL'), '18.5', 0,
       pg_temp.item('ABREVTITULO', 'LIC'), 'S'
FROM tsga_persona est, tsga_organizacion org
WHERE est.ent_identificacion = '1710034065' AND org.ent_identificacion = '1760001550001';

INSERT INTO tsga_informacion_laboral (inl_ent_id, inl_tipo_empleo, inl_nombre_empresa, inl_cargo, inl_persona_referencia,
                                      inl_telefono, inl_extension, inl_trabajo_actual, inl_fecha_inicio, inl_fecha_fin,
                                      inl_jornada_laboral, inl_anios_labor, inl_ingreso_mensual)
SELECT ent_id, pg_temp.item('TIPOEMPLEO', 'PRIVADO'), 'LIBRERÍA EL ESTUDIANTE', 'VENDEDOR', 'MARTA VEGA', '022345678', 0,
       'S', timestamp '2022-03-01', NULL, 'MEDIO TIEMPO', 2, 450
FROM tsga_persona WHERE ent_identificacion = '1710034065';

-- Servicios, requisitos y ámbitos: el servicio MATRICULA con sus actividades, los ámbitos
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

-- Dos plantillas de propiedades dinámicas de los estudiantes, que muestra Ambitos.aspx.
INSERT INTO tadm_plantilla_propiedad (plp_nombre, plp_tipo_dato, plp_codigo_entidad, plp_etiqueta)
SELECT plantilla.nombre, tip.itc_id, 'TSGA_ESTUDIANTE', plantilla.etiqueta
FROM (VALUES ('COLEGIO_ORIGEN', 'TDTEXTO', 'Colegio de origen'),
             ('PROMEDIO_BACHILLERATO', 'TDNUMERO', 'Promedio de bachillerato')) AS plantilla (nombre, tipo, etiqueta)
JOIN tadm_item_catalogo tip ON tip.itc_codigo = plantilla.tipo
    AND tip.itc_cat_id = (SELECT cat_id FROM tadm_catalogo WHERE cat_codigo = 'ATRTIPODAT')
WHERE NOT EXISTS (SELECT 1 FROM tadm_plantilla_propiedad WHERE plp_codigo_entidad = 'TSGA_ESTUDIANTE');

-- Programas académicos, estructuras curriculares y componentes educativos
-- Tipos de período de un programa (pra_periodo_pra_acad).
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('TIPOPERIODO', 'Tipos de período de los programas');

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('TIPOPERIODO', 'SEMESTRE', 'Semestre'),
    ('TIPOPERIODO', 'ANIO', 'Año')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo;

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
       'Competencias de ' || programa.nombre, (SELECT min(ent_id) FROM tsga_organizacion), 70, 70, programa.periodos, programa.reconocimiento,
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
JOIN tsga_nivel_academico nac ON nac.nac_codigo = programa.nivel;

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

-- Seguridad, sesiones, sistemas y parámetros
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

-- Matrícula y trámites académicos
-- Un trámite que admite hasta 3 adjuntos de 100 KB en total, y una solicitud suya sin archivos.
INSERT INTO tsga_tramite_academico (tac_codigo, tac_nombre, tac_descripcion, tac_tipo_tramite, tac_tiempo_gestion,
                                    tac_mensaje, tac_num_archivos, tac_tam_archivos)
SELECT 'CERTMAT', 'Certificado de matrícula', 'Certificado de matrícula del período', tip.itc_id, 3,
       'Adjunte la copia de su cédula', 3, 102400
FROM tadm_item_catalogo tip
JOIN tadm_catalogo cat ON cat.cat_id = tip.itc_cat_id AND cat.cat_codigo = 'TIPOTRAMITE'
WHERE tip.itc_codigo = 'CERTIFICADO';

INSERT INTO tsga_solicitud_tramite (sot_numero, sot_tac_id)
SELECT 1001, tac_id FROM tsga_tramite_academico WHERE tac_codigo = 'CERTMAT';

-- La solicitud de matrícula del estudiante 1710034065 en PROG001, con COE003 bloqueado por un
-- impedimento, y el paralelo 1 de COE001 en el período 2026-1: teoría (dos días) y práctica (un día).
INSERT INTO tsga_solicitud_matricula (smt_ent_id, smt_pra_id)
SELECT (SELECT min(ent_id) FROM tsga_persona
        WHERE ent_identificacion = '1710034065' OR (per_primer_nombre = 'Juan' AND per_primer_apellido = 'Pérez')),
       pra.pra_id
FROM tsga_programa_academico pra WHERE pra.pra_codigo = 'PROG001';

INSERT INTO tsga_smt_componente_impedido (smi_smt_id, smi_coe_id)
SELECT smt.smt_id, coe.coe_id
FROM tsga_solicitud_matricula smt
JOIN tsga_componente_educativo coe ON coe.coe_codigo = 'COE003';

INSERT INTO tsga_oferta_comp_paralelo (ocp_coe_id, ocp_pac_id, ocp_paralelo)
SELECT coe.coe_id, pac.pac_id, 1
FROM tsga_componente_educativo coe
JOIN tsga_periodo_academico pac ON pac.pac_codigo = '2026-1'
WHERE coe.coe_codigo = 'COE001';

INSERT INTO tsga_paralelo_parte (ppa_ocp_id, ppa_nombre, ppa_docente_id, ppa_aul_id)
SELECT ocp.ocp_id, parte.nombre, per.ent_id, aul.aul_id
FROM (VALUES ('Teoría', 'AULA 101'), ('Práctica', 'LABORATORIO 201')) AS parte (nombre, aula)
JOIN tsga_aula aul ON aul.aul_nombre = parte.aula
JOIN tsga_persona per ON per.per_primer_apellido = 'Paredes'
CROSS JOIN tsga_oferta_comp_paralelo ocp;

INSERT INTO tsga_parte_horario (pho_ppa_id, pho_dia, pho_fecha_inicio, pho_fecha_fin, pho_hora_inicio, pho_hora_fin)
SELECT ppa.ppa_id, horario.dia, pac.pac_fecha_inicio, pac.pac_fecha_fin, horario.inicio, horario.fin
FROM (VALUES ('Teoría', 'Lunes', time '07:00', time '09:00'),
             ('Teoría', 'Miércoles', time '07:00', time '09:00'),
             ('Práctica', 'Viernes', time '10:00', time '12:00')) AS horario (parte, dia, inicio, fin)
JOIN tsga_paralelo_parte ppa ON ppa.ppa_nombre = horario.parte
JOIN tsga_oferta_comp_paralelo ocp ON ocp.ocp_id = ppa.ppa_ocp_id
JOIN tsga_periodo_academico pac ON pac.pac_id = ocp.ocp_pac_id;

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
