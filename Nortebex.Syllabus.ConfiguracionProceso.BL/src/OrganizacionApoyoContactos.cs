/*
 * Editable child list holding the OrganizacionApoyoContacto items of one support organization,
 * created only through its static factories.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Colección de editor de datos secundarios
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoContactos;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoContactos : SyEditableChildListBase<OrganizacionApoyoContactos, OrganizacionApoyoContacto>
    {
        #region Metodos
        /// <summary>
        /// New returns an empty list for an unsaved parent, while Get fetches the contacts stored
        /// for the given organization id. OrganizacionApoyo.Contactos picks between them by IsNew.
        /// </summary>
        public static OrganizacionApoyoContactos New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoContactos>();
        }

        public static OrganizacionApoyoContactos Get(int id)
        {
            return DataPortal.Fetch<OrganizacionApoyoContactos>(new SingleCriteria<OrganizacionApoyoContactos, int>(id));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoContactos()
        {
            /* require use of factory method */
        }
        #endregion

    }
}
