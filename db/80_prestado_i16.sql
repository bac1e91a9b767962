-- Prestado por el issue 16 hasta que sus dueños lleguen a main.
-- Del issue 12 (organizaciones): lo que leen las resoluciones y el ente emisor de un programa.
CREATE TABLE IF NOT EXISTS tsga_organizacion (
    ent_id               serial PRIMARY KEY,
    org_nombre_comercial text NOT NULL,
    org_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
INSERT INTO tsga_organizacion (org_nombre_comercial) VALUES ('Consejo de Educación Superior');

