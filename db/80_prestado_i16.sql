-- Prestado por el issue 16 hasta que el dueño (issue 11, catálogos) llegue a main: los catálogos
-- AREA y ESTADOSPROGACAD que leen las unidades y los programas académicos.
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('AREA', 'Áreas de formación'),
    ('ESTADOSPROGACAD', 'Estados de los programas académicos');

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('AREA', 'TECNICA', 'Técnica'),
    ('AREA', 'ADMINISTRATIVA', 'Administrativa'),
    ('ESTADOSPROGACAD', 'ACTIVO', 'Activo'),
    ('ESTADOSPROGACAD', 'INACTIVO', 'Inactivo')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo;
