/*
 * Read-only child item carrying one email address of a support organization, its type and a Guid.
 * Instances come only from GetOrganizacionInfo, which rejects a null reader with
 * ArgumentNullException and otherwise builds the item through DataPortal.FetchChild.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoCorreoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoCorreoInfo : SyReadOnlyChildBase<OrganizacionApoyoCorreoInfo>
    {
        #region Propiedades
        /// <summary>
        /// Correo has a public setter, while CorreoTipo and Guid can only be set inside this
        /// assembly.
        /// </summary>
        public string Correo
        {
            get;
            set;
        }

        public int CorreoTipo
        {
            get;
            internal set;
        }

        public Guid Guid
        {
            get;
            internal set;
        }
        #endregion

        #region Metodos
        internal static OrganizacionApoyoCorreoInfo GetOrganizacionInfo(Csla.Data.SafeDataReader childData)
        {
            if (childData == null)
            {
                throw new ArgumentNullException("childData");
            }
            return DataPortal.FetchChild<OrganizacionApoyoCorreoInfo>(childData);
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoCorreoInfo()
        {/* Required by MobileFormatter */}
        #endregion
    }
}
