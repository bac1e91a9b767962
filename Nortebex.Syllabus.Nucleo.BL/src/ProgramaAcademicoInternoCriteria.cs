using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ProgramaAcademicoInternoCriteria.<br/>
    /// Criterio para la busqueda del Programas academicos internos de un ente, usado para poblar la clase <see cref="ProgramaAcademicoInternoList"/>.<p/>
    /// </summary>
    public class ProgramaAcademicoInternoCriteria : SyCriteriaBase<ProgramaAcademicoInternoCriteria>
    {       
        /// <summary>
        /// Identificador del ente
        /// </summary>
        public int EnteId;
    }
}
