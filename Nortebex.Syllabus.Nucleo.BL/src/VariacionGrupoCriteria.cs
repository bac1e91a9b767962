using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta clase es el criterio de busqueda por filtros de la obtención de grupos de una variación
    /// </summary>
    public class VariacionGrupoCriteria : SyCriteriaBase<VariacionGrupoCriteria>
    {
        /// <summary>
        /// Id de la variación de la que se desea obtener los grupos
        /// </summary>
        public int VariacionId;
    }
}
