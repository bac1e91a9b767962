using System;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <remarks>
    /// Los métodos o atributos identificados con el comentario 
    /// "Auto-generated" FUERON generados automáticamente y pueden ser sobreescritos
    /// cuando se re-genera la clase proxy. Para evitar sobreescrituras de métodos o atributos usados
    /// en la clase proxy, coloque la lógica dentro de la sección 'Restore Methods'
    /// inicializada en lo últimos de esta clase o use la lógica de buscar/reemplazar antes de la 
    /// regeneración del proxy.
    /// </remarks>
    /// 
    /// <summary>
    /// Criterio de busqueda o filtro para consultas sobre el objeto ServicioProgramaAcademico
    /// </summary>

	[Serializable()]
    [Obsolete("Eliminar esta clase")]
    public partial class ServicioProgramaAcademicoCriteria : SyCriteriaBase<ServicioProgramaAcademicoCriteria>
    {
        
        /// <summary>
        /// Identificador de la unidad academica a buscar.
        /// </summary>
        public int UnidadAcademicaId
        {
            get { return GetProperty<int>(UnidadAcademicaIdProperty); }
            set { SetProperty<int>(UnidadAcademicaIdProperty, value); }
        }

        /// <summary>
        /// Identificador de la unidad academica a buscar.
        /// </summary>
        private static PropertyInfo<int> UnidadAcademicaIdProperty = RegisterProperty<int>(new PropertyInfo<int>("UnidadAcademicaId", "UnidadAcademicaId", 0));

        #region Factory Methods

        public static ServicioProgramaAcademicoCriteria New()
        {
            return DataPortal.Create<ServicioProgramaAcademicoCriteria>();
        }

        private ServicioProgramaAcademicoCriteria()
        {
        }

        #endregion

        #region Restore Methods
        #endregion
    }

} // Fin del namespace//
