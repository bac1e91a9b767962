-- Prestado por el issue 14 hasta que sus dueños lleguen a main: los procedimientos que llaman los
-- convertidores de las reglas (026) y lo que leen. Cada bloque corre solo si el paquete del dueño
-- no se cargó antes (archivos 02_*), así que el del dueño manda cuando llega.

-- Del issue 10: PKG_SGA_CENTRO_UNIVERSITARIO.PRC_OBT_CENTRO_UNIVERSITARIO sobre los centros.
DO $prestado$
BEGIN
    IF to_regnamespace('pkg_sga_centro_universitario') IS NULL THEN
        CREATE SCHEMA pkg_sga_centro_universitario;
        CREATE FUNCTION pkg_sga_centro_universitario.prc_obt_centro_universitario(
            OUT sq_resultados refcursor)
        LANGUAGE plpgsql AS $$
        BEGIN
            OPEN sq_resultados FOR
                SELECT cen_id, cen_nombre, cen_codigo, cen_guid
                FROM tsga_centro_universitario
                ORDER BY cen_nombre;
        END
        $$;
    END IF;
END
$prestado$;

-- Del issue 16: las modalidades.
DO $prestado$
BEGIN
    IF to_regnamespace('pkg_sga_modalidad') IS NULL THEN
        CREATE TABLE IF NOT EXISTS tsga_modalidad (
            mod_id             serial PRIMARY KEY,
            mod_codigo         text NOT NULL UNIQUE,
            mod_nombre         text NOT NULL,
            mod_descripcion    text,
            mod_fecha_creacion date NOT NULL DEFAULT current_date,
            mod_guid           text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
        );
        INSERT INTO tsga_modalidad (mod_codigo, mod_nombre) VALUES
            ('PRESENCIAL', 'Presencial'),
            ('DISTANCIA', 'A distancia');
        CREATE SCHEMA pkg_sga_modalidad;
        CREATE FUNCTION pkg_sga_modalidad.prc_obt_modalidades(
            OUT sq_resultados refcursor)
        LANGUAGE plpgsql AS $$
        BEGIN
            OPEN sq_resultados FOR
                SELECT mod_id, mod_nombre, mod_codigo, mod_descripcion, mod_fecha_creacion, mod_guid AS guid
                FROM tsga_modalidad
                ORDER BY mod_nombre;
        END
        $$;
    END IF;
END
$prestado$;

-- Del issue 16: las unidades operativas (académicas).
DO $prestado$
BEGIN
    IF to_regnamespace('pkg_sga_unidad_operativa') IS NULL THEN
        CREATE TABLE IF NOT EXISTS tsga_unidad_operativa (
            uop_id    serial PRIMARY KEY,
            uop_nombre text NOT NULL UNIQUE,
            uop_descr  text,
            uop_tipo   integer,
            uop_guid   text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
        );
        INSERT INTO tsga_unidad_operativa (uop_nombre, uop_descr) VALUES
            ('Facultad de Ingeniería', 'Facultad de Ingeniería');
        CREATE SCHEMA pkg_sga_unidad_operativa;
        CREATE FUNCTION pkg_sga_unidad_operativa.prc_obt_unidades_operativas(
            en_id integer DEFAULT NULL,
            en_tipo_id integer DEFAULT NULL,
            OUT sq_resultados refcursor)
        LANGUAGE plpgsql AS $$
        BEGIN
            OPEN sq_resultados FOR
                SELECT uop_id, uop_nombre, uop_guid, uop_descr
                FROM tsga_unidad_operativa
                WHERE (en_id IS NULL OR uop_id = en_id)
                  AND (en_tipo_id IS NULL OR uop_tipo = en_tipo_id)
                ORDER BY uop_nombre;
        END
        $$;
    END IF;
END
$prestado$;

-- Del issue 16: los programas académicos.
DO $prestado$
BEGIN
    IF to_regnamespace('pkg_sga_programa_academico') IS NULL THEN
        CREATE TABLE IF NOT EXISTS tsga_programa_academico (
            pra_id     serial PRIMARY KEY,
            pra_codigo text NOT NULL UNIQUE,
            pra_nombre text NOT NULL,
            pra_guid   text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
        );
        INSERT INTO tsga_programa_academico (pra_codigo, pra_nombre) VALUES
            ('PROG001', 'Ingeniería de Sistemas'),
            ('PROG002', 'Administración de Empresas');
        CREATE SCHEMA pkg_sga_programa_academico;
        CREATE FUNCTION pkg_sga_programa_academico.prc_obt_todos_prog_acad(
            OUT sq_resultados refcursor)
        LANGUAGE plpgsql AS $$
        BEGIN
            OPEN sq_resultados FOR
                SELECT pra_id, pra_nombre, pra_codigo, pra_guid
                FROM tsga_programa_academico
                ORDER BY pra_nombre;
        END
        $$;
    END IF;
END
$prestado$;

-- Del issue 16: los períodos académicos (PRC_0BT_PERIODOS, escrito con cero).
DO $prestado$
BEGIN
    IF to_regnamespace('pkg_sga_periodo_general') IS NULL THEN
        CREATE TABLE IF NOT EXISTS tsga_periodo_academico (
            pac_id           serial PRIMARY KEY,
            pac_codigo       text NOT NULL UNIQUE,
            pac_nombre       text NOT NULL,
            pac_fecha_inicio date NOT NULL,
            pac_fecha_fin    date NOT NULL,
            pac_vigente      text NOT NULL DEFAULT 'N',
            pac_guid         text NOT NULL DEFAULT upper(replace(gen_random_uuid()::text, '-', ''))
        );
        INSERT INTO tsga_periodo_academico (pac_codigo, pac_nombre, pac_fecha_inicio, pac_fecha_fin, pac_vigente) VALUES
            ('2026-1', 'Período 2026-1', '2026-03-01', '2026-08-31', 'S');
        CREATE SCHEMA pkg_sga_periodo_general;
        CREATE FUNCTION pkg_sga_periodo_general.prc_0bt_periodos(
            OUT sq_resultados refcursor)
        LANGUAGE plpgsql AS $$
        BEGIN
            OPEN sq_resultados FOR
                SELECT pac_id, pac_nombre, pac_codigo, pac_fecha_inicio, pac_fecha_fin, pac_vigente, pac_guid
                FROM tsga_periodo_academico
                ORDER BY pac_fecha_inicio DESC, pac_id;
        END
        $$;
    END IF;
END
$prestado$;
