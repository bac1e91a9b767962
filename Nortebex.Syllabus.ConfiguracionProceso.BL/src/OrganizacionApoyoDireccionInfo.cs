/*
 * Read-only child item describing one address of a support organization. It holds street names,
 * number, reference and neighborhood, plus the location hierarchy of country, province, canton,
 * parish and residence zone. Each location part is carried twice, as display text and as a Guid,
 * and the address type appears as an id, a name and a Guid. Items are built only by
 * GetOrganizacionInfo from a data reader, which throws ArgumentNullException for a null reader.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoDireccionInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoDireccionInfo : SyReadOnlyChildBase<OrganizacionApoyoDireccionInfo>
    {
        #region Propiedades

        public string CallePrincipal
        {
            get;
            set;
        }

        public string CalleSecundaria
        {
            get;
            set;
        }

        public string Referencia
        {
            get;
            set;
        }

        public int TipoDireccionId
        {
            get;
            set;
        }

        public string TipoDireccionNombre
        {
            get;
            set;
        }

        public string ZonaResidencia
        {
            get;
            set;
        }

        public string Provincia
        {
            get;
            set;
        }

        public string Parroquia
        {
            get;
            set;
        }

        public string Pais
        {
            get;
            set;
        }

        public string Canton
        {
            get;
            set;
        }

        public string Numero
        {
            get;
            set;
        }

        public string Barrio
        {
            get;
            set;
        }

        /// <summary>
        /// Guid of the address record itself, separate from the Guids of the catalog entries below.
        /// </summary>
        public Guid Guid
        {
            get;
            set;
        }

        public Guid CantonGuid
        {
            get;
            set;
        }

        public Guid PaisGuid
        {
            get;
            set;
        }

        public Guid ParroquiaGuid
        {
            get;
            set;
        }

        public Guid ProvinciaGuid
        {
            get;
            set;
        }

        public Guid ZonaResidenciaGuid
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only property here with an internal setter; every other property can be set
        /// by any caller.
        /// </summary>
        public Guid TipoDireccionGuid
        {
            get;
            internal set;

        }
        #endregion

        #region Metodos
        internal static OrganizacionApoyoDireccionInfo GetOrganizacionInfo(Csla.Data.SafeDataReader childData)
        {
            if (childData == null)
            {
                throw new ArgumentNullException("childData");
            }
            return DataPortal.FetchChild<OrganizacionApoyoDireccionInfo>(childData);
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoDireccionInfo()
        {/* Required by MobileFormatter */}
        #endregion

    }
}
