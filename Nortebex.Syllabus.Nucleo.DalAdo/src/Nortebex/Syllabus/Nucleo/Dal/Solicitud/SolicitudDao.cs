/*
 * Declares an internal, empty class with only a parameterless constructor.
 */
namespace Nortebex.Syllabus.Nucleo.Dal.Solicitud
{
    class SolicitudDao
    {
        #region Constructor
        public SolicitudDao()
        {
        }
        #endregion
    }
}
