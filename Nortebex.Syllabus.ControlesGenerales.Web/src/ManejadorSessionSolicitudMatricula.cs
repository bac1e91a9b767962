using System;
using System.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Session store for an enrolment request. Keys are prefixed with the name of the consuming
    /// window, so each window keeps its own set.
    /// </summary>
    [Serializable]
    public class ManejadorSessionSolicitudMatricula
    {
        private VentanaConsumo _ventanaConsumo;
        private string GetVentanaConsumoNombre
        {
            get
            {
                // A value not defined in VentanaConsumo gives null here, and then the key is just
                // the entry name.
                return Enum.GetName(typeof(VentanaConsumo), _ventanaConsumo);
            }
        }

        public ManejadorSessionSolicitudMatricula(VentanaConsumo ventanaConsumo) {
            _ventanaConsumo = ventanaConsumo;
        }

        public enum NombreSession
        {
            Matricula, //Guarda el objeto de tipo matricula obtenido por linq
            SolicitudTramiteId, //Id de la solicitud de tramite cuando el proceso se presenta como una solicitud
            Accion, //Accion a realizar en el aula en el caso de que el proceso se presente como una solicitud (alta, modificar, o eliminar)
            CentroUniversitarioId,
            EstudianteMatricula, //guarda el estudiante, execpto para validaciones academicas beca, reclamo y becay reclamo
            DetallesMatricula, //guarda los detalles de la matricula
            ValoresFinanciero,
            TipoValidacion,
            MatriculaAcademica,
            AutorizacionAnulacion,//Guarda los datos de la autorizacion de anulacion hecha por el asistente
            AutorizacionCambioCentro,
            Requisitos,
            AutoVisualizarPotencial,
            EsProcesoAnterior,
            ProgramasRecomandados,
            ComponentesObligatorios
        }
        /// <summary>
        /// Busca la variable de sesion
        /// </summary>
        /// <param name="enumsession">variable a bascar en la sesion, de la clase SolicitudSession</param>
        /// <returns>Objeto que está en la sesion</returns>
        public object getSession(NombreSession enumsession)
        {
            if(Enum.IsDefined(typeof(NombreSession),enumsession))
            {
                // The key is the window name joined to the entry name with no separator, for
                // example a window named W and Matricula give "WMatricula".
                return HttpContext.Current.Session[GetVentanaConsumoNombre + enumsession.ToString()];
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Permite guardar un objeto en la sesion
        /// </summary>
        /// <param name="enumsession">variable donde se guardará</param>
        /// <param name="value">objeto a guardar</param>
        public void setSession(NombreSession enumsession, object value)
        {
            if (Enum.IsDefined(typeof(NombreSession), enumsession))
            {
                HttpContext.Current.Session[GetVentanaConsumoNombre + enumsession.ToString()] = value;
            }
            else
            {
                throw new Exception();
            }
        }
        /// <summary>
        /// Limpia las variables de session
        /// </summary>
        public void Reset()
        {

            // Removes every entry for this window only. Other windows keep their values.
            foreach (NombreSession variableSession in Enum.GetValues(typeof(NombreSession)))
            {
                HttpContext.Current.Session.Remove(GetVentanaConsumoNombre + variableSession.ToString());
            }
        }
    }
}
