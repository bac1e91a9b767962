#region Referencias

#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Servicio de parametrización que construye el contenedor: valida con las reglas de
    /// ParametrizacionServicio y los códigos de sistemas de estudio, modalidades y niveles
    /// académicos leídos de la base de datos.
    /// </summary>
    public class DbParametrizacionServicio : ParametrizacionServicio
    {
        public DbParametrizacionServicio()
        {
        }
    }
}
