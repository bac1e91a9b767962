using System.Collections.Generic;

namespace Nortebex.Syllabus.Evaluacion.BL
{
    /// <summary>
    /// Servicio de consulta del registro académico de los estudiantes.
    /// </summary>
    public interface IServicioRegistroAcademico
    {
        /// <summary>
        /// Obtiene una página de los registros académicos que cumplen el criterio.
        /// </summary>
        /// <param name="criteria">Estudiante, programa, estados y origen de los registros.</param>
        /// <param name="start">Primer registro de la página (desde 0).</param>
        /// <param name="limit">Registros por página.</param>
        /// <param name="total">Total de registros que cumplen el criterio.</param>
        List<IRegistroAcademicoInfo> GetRegistroAcademicoList(RegistroAcademicoCriteria criteria, int start, int limit, out int total);
    }
}
