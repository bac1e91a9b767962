-- Prestado (issue 10): lo mínimo de otros dueños que la seguridad lee, hasta que llegue lo suyo.
-- De issue 12: la identificación y el guid del ente en tsga_persona.
ALTER TABLE tsga_persona
    ADD COLUMN IF NOT EXISTS ent_identificacion text,
    ADD COLUMN IF NOT EXISTS ent_identificacion_tipo_id integer REFERENCES tadm_item_catalogo,
    ADD COLUMN IF NOT EXISTS ent_guid text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''));

-- De issue 11: los catálogos de estados de sesión y de cuenta.
INSERT INTO tadm_catalogo (cat_codigo, cat_nombre) VALUES
    ('ESTADOSESION', 'Estados de las sesiones'),
    ('ESTADOCUENTA', 'Estados de las cuentas')
ON CONFLICT (cat_codigo) DO NOTHING;

INSERT INTO tadm_item_catalogo (itc_cat_id, itc_codigo, itc_nombre, itc_descripcion)
SELECT cat.cat_id, item.codigo, item.nombre, item.nombre
FROM (VALUES
    ('ESTADOSESION', 'ACTIVA', 'Activa'),
    ('ESTADOSESION', 'FINALIZADA', 'Finalizada'),
    ('ESTADOCUENTA', 'CUEACTIVA', 'Activa'),
    ('ESTADOCUENTA', 'CUEINACTIVA', 'Inactiva'),
    ('ESTADOCUENTA', 'CUEBLOQUEADA', 'Bloqueada'),
    ('ESTADOCUENTA', 'CUECADUCADA', 'Caducada')) AS item (catalogo, codigo, nombre)
JOIN tadm_catalogo cat ON cat.cat_codigo = item.catalogo
ON CONFLICT (itc_cat_id, itc_codigo) DO NOTHING;
