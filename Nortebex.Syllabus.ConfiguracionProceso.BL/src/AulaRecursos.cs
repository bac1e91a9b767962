using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Lista de Recurso de Aula
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=AulaRecursos;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class AulaRecursos : SyEditableChildListBase<AulaRecursos, AulaRecurso>
    {
        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Metodo estatico que crea nueva instancia de lista de recursos de aula
        /// </summary>
        /// <returns>nueva instancia de lista de recursos</returns>
        public static AulaRecursos New()
        {
            return DataPortal.CreateChild<AulaRecursos>();
        }

        /// <summary>
        /// Metodo estatico que obtiene la lista de recurso de aula dependiendo de la entidad padre
        /// </summary>
        /// <param name="padre">aula de la cual se obtendra la lista de recursos</param>
        /// <returns>lista de recursos de aula filtrada por el padre</returns>
        public static AulaRecursos GetAulaRecursos(EdificioAula padre)
        {
            return DataPortal.Fetch<AulaRecursos>(new SingleCriteria<AulaRecursos, int>(padre.Id));
        }
        #endregion

        private AulaRecursos() { /* require use of factory methods */ }

        #endregion
    }
}
