-- Prestado (issue 13) hasta que los dueños lo lleven a main: el catálogo TIPOTRAMITE (issue 11).
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES ('TIPOTRAMITE', 'Tipos de trámite')
ON CONFLICT DO NOTHING;
INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat_id, 'ACADEMICO', 'Académico', 'Académico' FROM tadm_catalogo WHERE cat_codigo = 'TIPOTRAMITE'
ON CONFLICT DO NOTHING;
