/*
 * Holds an organisation's type links as an editable CSLA child list. The list is either created
 * empty through CreateChild or fetched with one int criterion. It has no custom Add, so items keep
 * whatever Id they were given.
 */
using System;
using System.Transactions;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;

using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoTipos;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoTipos : SyEditableChildListBase<OrganizacionApoyoTipos, OrganizacionApoyoTipo>
    {
        #region Fabrica
        public static OrganizacionApoyoTipos New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoTipos>();
        }

        /// <summary>
        /// Uses Fetch rather than FetchChild, so this list loads through its own portal call with
        /// the int wrapped in a SingleCriteria.
        /// </summary>
        public static OrganizacionApoyoTipos Get(int criteria)
        {
            return DataPortal.Fetch<OrganizacionApoyoTipos>(new SingleCriteria<OrganizacionApoyoTipos, int>(criteria));
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoTipos() { /* require use of factory method */ }
        #endregion

        #region Métodos y funciones de la Clase
        #endregion
    }
}
