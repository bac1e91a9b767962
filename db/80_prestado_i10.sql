-- Prestado (issue 10): lo mínimo de otros dueños que la seguridad lee, hasta que llegue lo suyo.
-- De issue 12: la identificación y el guid del ente en tsga_persona.
ALTER TABLE tsga_persona
    ADD COLUMN IF NOT EXISTS ent_identificacion text,
    ADD COLUMN IF NOT EXISTS ent_identificacion_tipo_id integer REFERENCES tadm_item_catalogo,
    ADD COLUMN IF NOT EXISTS ent_guid text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''));
