using System;

using Csla;
using Csla.Data;
using Csla.Server;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ComponenteExternoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComponenteExternoList : SyReadOnlyRootListBase<ComponenteExternoList, ComponenteExternoInfo>
    {
        #region Factory

        /// <summary>
        /// Busca y obtiene un objeto tipo ComponenteExternoList del programa académico externo enviado.
        /// </summary>
        /// <param name="programaId">Identificador del programa académico externo.</param>
        /// <returns>Objeto ComponenteExternoList.</returns>
        public static ComponenteExternoList GetComponenteExternoList(int programaId)
        {
            // Lists the components of one external academic program.
            return DataPortal.Fetch<ComponenteExternoList>(new ComponenteExternoCriteria() { ProgramaAcademicoExternoId = programaId });
        }

        /// <summary>
        /// Same list type selected by organization and component type. The criteria type tells the
        /// fetch which search to run.
        /// </summary>
        public static ComponenteExternoList GetComponenteExternoList(int organizacionId, int tipoComponenteId)
        {
            // Uses ActividadExtracurricularCriteria, so this overload takes a different fetch path
            // from the program-based one.
            return DataPortal.Fetch<ComponenteExternoList>(new ActividadExtracurricularCriteria() { OrganizacionId = organizacionId, TipoComponenteId = tipoComponenteId });
        }
        #endregion

        #region OPERACIONES

        #region Constructor
        /// <summary>
        /// Constructor : Inicialización de nuevo objeto
        /// </summary>
        private ComponenteExternoList() { /* Require use of factory methods */ }
        #endregion

        #endregion
    }
}
