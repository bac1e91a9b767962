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
    /// Descripción resumida de OrganizacionApoyoInfo
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoInfo : SyReadOnlyChildBase<OrganizacionApoyoInfo>
    {
        #region Campos
        #endregion

        #region Propiedades
        /// <summary>
        /// Read-only row of the paged organization list; setters are internal so only this assembly
        /// fills them, except RUC.
        /// </summary>
        public string OrganizacionCodigo { get; internal set; }        
        public string OrganizacionNombre { get; internal set; }
        public string RUC { get; set; }                    
        public int TipoOrganizacionId { get; internal set; }        
        public string	TipoOrganizacionNombre { get; internal set; }
        #endregion

        #region Fábrica
        /// <summary>
        /// Refuses a null reader before building the row from the current record.
        /// </summary>
        internal static OrganizacionApoyoInfo GetOrganizacionInfo(SafeDataReader childData)
        {
            if (childData == null) throw new ArgumentNullException("childData");
            return DataPortal.FetchChild<OrganizacionApoyoInfo>(childData);
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Se declara privado para prevenir la generación de instancias. Es indispensable usar el método factoria de la clase (Get)
        /// </summary>
        private OrganizacionApoyoInfo()
        { /* require use of factory methods */ }
        #endregion
    }
}
