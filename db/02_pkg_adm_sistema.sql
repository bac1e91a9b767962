-- PKG_ADM_SISTEMA: la fecha y hora del servidor de base de datos (GetFechaSistemaDao).
CREATE SCHEMA pkg_adm_sistema;

CREATE FUNCTION pkg_adm_sistema.prc_obt_fecha_hora_sistema(
    OUT sf_fecha_hora timestamp)
LANGUAGE plpgsql AS $$
BEGIN
    sf_fecha_hora := localtimestamp;
END
$$;
