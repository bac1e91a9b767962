using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Criterio de búsqueda para los componentes externos.
    /// </summary>
    public class ComponenteExternoCriteria : SyCriteriaBase<ComponenteExternoCriteria>
    {
        /// <summary>
        /// Identificador del programa académico externo
        /// </summary>
        public int ProgramaAcademicoExternoId;
    }

    /// <summary>
    /// Criteria for the organization and component-type search. Its values are public fields, not
    /// registered properties.
    /// </summary>
    public class ActividadExtracurricularCriteria : SyCriteriaBase<ActividadExtracurricularCriteria>
    {
        /// <summary>
        /// Identificador de la organización
        /// </summary>
        public int OrganizacionId ;

        /// <summary>
        /// Id of the component type to filter by.
        /// </summary>
        public int TipoComponenteId;
    }
}
