using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Read-only row with legal name, trade name and description.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionDatosInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionDatosInfo : SyReadOnlyChildBase<OrganizacionDatosInfo>
    {
        #region Propiedades
        public string NombreLegal { get; set; }
        public string NombreComercial { get; set; }
        public string Descripcion { get; set; }

        #endregion

        #region Fábrica
        /// <summary>
        /// Builds the row from the current reader record.
        /// </summary>
        internal static OrganizacionDatosInfo GetOrganizacionDatosInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<OrganizacionDatosInfo>(childData);
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Se declara privado para prevenir la generación de instancias. Es indispensable usar el método factoria de la clase (Get)
        /// </summary>
        private OrganizacionDatosInfo()
        { /* require use of factory methods */ }
        #endregion
    }
}
