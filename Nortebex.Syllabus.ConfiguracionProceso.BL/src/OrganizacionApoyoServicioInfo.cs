/*
 * Read-only child item summarizing one support organization for search results: code, legal and
 * trade names, description and a Guid, plus its address and phone lists. The lists are loaded
 * lazily by Id through OrganizacionApoyoDireccionList and OrganizacionApoyoTelefonoList the first
 * time they are read. An item is obtained either as a root by Guid through Get, or from a reader
 * through GetOrganizacionInfo.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoServicioInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoServicioInfo : SyReadOnlyChildBase<OrganizacionApoyoServicioInfo>
    {
        #region Miembros
        /// <summary>
        /// These are registered explicitly because the two list properties rely on the field
        /// manager for their lazy loading, unlike the auto-properties below.
        /// </summary>
        private static readonly PropertyInfo<OrganizacionApoyoDireccionList> DireccionesProperty = RegisterProperty<OrganizacionApoyoDireccionList>(c => c.Direcciones);
        private static readonly PropertyInfo<OrganizacionApoyoTelefonoList> TelefonosProperty = RegisterProperty<OrganizacionApoyoTelefonoList>(c => c.Telefonos);
        #endregion

        #region Propiedades
        public string Codigo
        {
            get;
            internal set;
        }

        public string NombreLegal
        {
            get;
            internal set;
        }

        public string NombreComercial
        {
            get;
            internal set;
        }

        public string Descripcion
        {
            get;
            internal set;
        }

        /// <summary>
        /// Guid del registro de la organización de apoyo.
        /// </summary>
        public Guid Guid
        {
            get;
            set;
        }

        /// <summary>
        /// Lista de direcciones de la organización de apoyo
        /// </summary>
        public OrganizacionApoyoDireccionList Direcciones
        {
            get
            {
                // FieldExists is false until the first read, which fetches the list by this item's
                // Id and stores it, so later reads make no call. For a page of 20 items, reading
                // both Direcciones and Telefonos on each item costs 40 fetches.
                if (!FieldManager.FieldExists(DireccionesProperty))
                {
                    this.LoadProperty(DireccionesProperty,OrganizacionApoyoDireccionList.Get(this.Id));
                }

                return this.GetProperty(DireccionesProperty);
            }
        }

        /// <summary>
        /// Lista de Teléfonos de las organizaciones de apoyo
        /// </summary>
        public OrganizacionApoyoTelefonoList Telefonos
        {
            get
            {
                if (!FieldManager.FieldExists(TelefonosProperty))
                {
                    this.LoadProperty(TelefonosProperty, OrganizacionApoyoTelefonoList.Get(this.Id));
                }
                return this.GetProperty(TelefonosProperty);
            }
        }
        #endregion

        #region Metodos
        public static OrganizacionApoyoServicioInfo Get(System.Guid guid)
        {
            return DataPortal.Fetch<OrganizacionApoyoServicioInfo>(new SingleCriteria<OrganizacionApoyoServicioInfo, System.Guid>(guid));
        }

        /// <summary>
        /// Throws ArgumentNullException for a null reader before calling DataPortal.FetchChild.
        /// </summary>
        internal static OrganizacionApoyoServicioInfo GetOrganizacionInfo(Csla.Data.SafeDataReader childData)
        {
            if (childData == null)
            {
                throw new ArgumentNullException("childData");
            }
            return DataPortal.FetchChild<OrganizacionApoyoServicioInfo>(childData);
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoServicioInfo()
        {/* Required by MobileFormatter */}
        #endregion

    }
}
