using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.Evaluacion.BL
{
    /// <summary>
    /// Lee las entradas del registro académico de un estudiante en un programa.
    /// </summary>
    [Serializable]
    public class ServicioRegistroAcademico : IServicioRegistroAcademico
    {
        /// <summary>
        /// Retorna una página de las entradas y, en total, cuántas cumplen el criterio.
        /// </summary>
        public List<IRegistroAcademicoInfo> GetRegistroAcademicoList(RegistroAcademicoCriteria criteria, int start, int limit, out int total)
        {
            RegistroAcademicoList lista = RegistroAcademicoList.Get(criteria, start, limit);
            total = lista.TotalResultSetCount;
            return lista.Cast<IRegistroAcademicoInfo>().ToList();
        }
    }
}
