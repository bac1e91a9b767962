-- Prestado (issue 13) hasta que lleguen a main los dueños; cada bloque se salta solo cuando ya
-- está lo del dueño.
-- De issue 16: los componentes educativos COE001-COE003 (su tabla, reducida a lo que se lee aquí).
DO $$
BEGIN
    IF to_regclass('tsga_componente_educativo') IS NULL THEN
        CREATE TABLE tsga_componente_educativo (
            coe_id              serial PRIMARY KEY,
            coe_codigo          text NOT NULL UNIQUE,
            coe_nombre          text NOT NULL,
            coe_numero_creditos integer NOT NULL DEFAULT 0
        );
        INSERT INTO tsga_componente_educativo (coe_codigo, coe_nombre, coe_numero_creditos) VALUES
            ('COE001', 'Programación I', 4),
            ('COE002', 'Finanzas corporativas', 3),
            ('COE003', 'Matemática básica', 5);
    END IF;
END
$$;

-- De issue 12: el estudiante Juan Carlos Pérez López (cédula 1710034065).
DO $$
BEGIN
    IF to_regclass('tsga_estudiante') IS NULL THEN
        INSERT INTO tsga_persona (per_primer_nombre, per_segundo_nombre, per_primer_apellido, per_segundo_apellido,
                                  ent_identificacion)
        VALUES ('Juan', 'Carlos', 'Pérez', 'López', '1710034065');
    END IF;
END
$$;
