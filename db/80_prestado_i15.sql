-- Prestado por el issue 15 hasta que sus dueños lleguen a main (se borra entonces).
-- De issue 11: el catálogo de los tipos de ámbito (TIPOAMBITO).

INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('TIPOAMBITO', 'Tipos de ámbito')
ON CONFLICT (cat_codigo) DO NOTHING;

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('TIPOAMBITO', 'ENTRADA', 'Entrada'), ('TIPOAMBITO', 'SALIDA', 'Salida')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo
ON CONFLICT (itc_cat_id, itc_codigo) DO NOTHING;
