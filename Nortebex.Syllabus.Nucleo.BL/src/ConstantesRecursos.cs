/*
 * Names four functionality keys as dotted strings sharing the Funcionalidad prefix; the tramite
 * keys nest EnLinea and Seguimiento under the listing key.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    public static class ConstantesRecursos
    {
        public static string FUNCIONALIDAD_SOLICITUD_TRAMITE_EN_LINEA = "Funcionalidad.SolicitudTramite.EnLinea";

        public static string FUNCIONALIDAD_LISTAR_SOLICITUD_TRAMITE = "Funcionalidad.SolicitudTramite";

        public static string FUNCIONALIDAD_SEGUIMIENTO_SOLICITUD_TRAMITE = "Funcionalidad.SolicitudTramite.Seguimiento";

        public static string FUNCIONALIDAD_ADMINISTRACION_PERSONAS = "Funcionalidad.AdministracionPersona";
    }
}
