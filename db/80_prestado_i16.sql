-- Prestado por el issue 16 hasta que sus dueños lleguen a main.
-- Del issue 12 (organizaciones): lo que leen las resoluciones y el ente emisor de un programa.
CREATE TABLE IF NOT EXISTS tsga_organizacion (
    ent_id               serial PRIMARY KEY,
    org_nombre_comercial text NOT NULL,
    org_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
INSERT INTO tsga_organizacion (org_nombre_comercial) VALUES ('Consejo de Educación Superior');

-- Del issue 15 (requisitos de servicio): lo que leen los requisitos de un programa.
CREATE TABLE IF NOT EXISTS tsga_requisito (
    req_id           serial PRIMARY KEY,
    req_codigo       text NOT NULL UNIQUE,
    req_nombre       text NOT NULL,
    req_tipo_entrega integer,
    req_guid         text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
CREATE TABLE IF NOT EXISTS tsga_ser_requisito (
    srq_id     serial PRIMARY KEY,
    srq_req_id integer NOT NULL REFERENCES tsga_requisito
);
INSERT INTO tsga_requisito (req_codigo, req_nombre) VALUES ('REQ001', 'Título de bachiller');
INSERT INTO tsga_ser_requisito (srq_req_id) SELECT req_id FROM tsga_requisito WHERE req_codigo = 'REQ001';
