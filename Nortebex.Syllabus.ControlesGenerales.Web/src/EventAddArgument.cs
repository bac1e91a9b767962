/*
 * Carries the outcome of adding a calendar activity: the activity itself, a message text and a
 * flag telling whether it was added, all as plain settable properties with no defaults beyond the
 * language's own.
 */
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class EventAddArgument
    {
        #region Propiedades
        CalendarioActividad _actividad;
        string _mensaje;
        bool _agregado;

        public CalendarioActividad actividad
        {
            get { return _actividad; }
            set { _actividad = value; }
        }

        public string Mensaje
        {
            get { return _mensaje; }
            set { _mensaje = value; }
        }

        public bool Agregado
        {
            get { return _agregado; }
            set { _agregado = value; }
        }
        #endregion
    }
}
