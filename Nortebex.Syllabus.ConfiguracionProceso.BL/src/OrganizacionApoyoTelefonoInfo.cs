/*
 * Read-only child item describing one phone of a support organization: type, carrier, number,
 * country code, area code and extension, with Guids for the record, the phone type and the
 * carrier. Every setter is internal, so values can only be filled within this assembly.
 * GetOrganizacionInfo is the factory used with a data reader, and it throws ArgumentNullException
 * when the reader is null.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoTelefonoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoTelefonoInfo : SyReadOnlyChildBase<OrganizacionApoyoTelefonoInfo>
    {
        #region Propiedades
        public string TipoTelefono
        {
            get;
            internal set;
        }

        public string Operadora
        {
            get;
            internal set;
        }

        public string Numero
        {
            get;
            internal set;
        }

        public Guid Guid
        {
            get;
            internal set;
        }

        /// <summary>
        /// CodigoPais and Extension are ints, while CodigoArea and Numero are strings, so leading
        /// zeros survive only in the string parts.
        /// </summary>
        public int CodigoPais
        {
            get;
            internal set;
        }

        public string CodigoArea
        {
            get;
            internal set;
        }

        public int Extension
        {
            get;
            internal set;
        }

        public Guid TipoTelefonoGuid
        {
            get;
            internal set;
        }

        public Guid OperadoraGuid
        {
            get;
            internal set;
        }
        #endregion

        #region Metodos
        internal static OrganizacionApoyoTelefonoInfo GetOrganizacionInfo(Csla.Data.SafeDataReader childData)
        {
            if (childData == null)
            {
                throw new ArgumentNullException("childData");
            }
            return DataPortal.FetchChild<OrganizacionApoyoTelefonoInfo>(childData);
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoTelefonoInfo()
        {/* Required by MobileFormatter */}
        #endregion
    }
}
