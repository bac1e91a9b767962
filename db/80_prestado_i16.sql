-- Prestado por el issue 16 hasta que sus dueños lleguen a main.
-- Del issue 12 (organizaciones): lo que leen las resoluciones y el ente emisor de un programa.
CREATE TABLE IF NOT EXISTS tsga_organizacion (
    ent_id               serial PRIMARY KEY,
    org_nombre_comercial text NOT NULL,
    org_guid             text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
);
INSERT INTO tsga_organizacion (org_nombre_comercial) VALUES ('Consejo de Educación Superior');

-- Del issue 12 (personas): el estudiante sembrado (cédula 1710034065), dueño de las entradas del
-- registro académico.
INSERT INTO tsga_persona (per_primer_nombre, per_segundo_nombre, per_primer_apellido, per_segundo_apellido)
VALUES ('Juan', 'Carlos', 'Pérez', 'López');
