using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;


namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>s
    /// Descripción resumida de OrganizacionApoyoList
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoList : SyReadOnlyRootListBase<OrganizacionApoyoList, OrganizacionApoyoInfo>, Framework.Csla.Base.IPagedList<OrganizacionApoyoInfo>
    {
        #region Fábrica

        /// <summary>
        /// Throws on a null criteria and throws with the broken rules text when the criteria is
        /// invalid, so the fetch only runs with valid input. start and limit set the page.
        /// </summary>
        public static OrganizacionApoyoList Get(OrganizacionApoyoCriteria criteria, int start, int limit)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");
            if (criteria == null) throw new ArgumentNullException(Mensajes.CriteriaNula);

            if (!criteria.IsValid) throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            return DataPortal.Fetch<OrganizacionApoyoList>(new PagingCriteria(criteria, start, limit));
        }

        #endregion

        #region Constructores
        /// <summary>
        /// Se declara privado para prevenir la generación de instancias. Es indispensable usar el método factoria de la clase (Get)
        /// </summary>
        private OrganizacionApoyoList()
        { /* require use of factory methods */ }
        #endregion

        #region Propiedades Extras

        /// <summary>
        /// Total rows across all pages, set apart from the items of the current page.
        /// </summary>
        public int TotalResultSetCount { get; set; }

        #endregion

        #region Métodos y funciones de la Clase
        #endregion
    }
}
