/*
 * Holds one read-only external component with its name and numeric type. A list builds it from a
 * reader that the list already holds, and the object factory named in the attribute fills it.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Csla.Data;
using System.Data.Common;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ComponenteExternoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComponenteExternoInfo : SyReadOnlyChildBase<ComponenteExternoInfo>
    {
        #region Propiedades

        /// <summary>
        /// Nombre del componente externo en BD
        /// </summary>
        public string Nombre { get; internal set; }

        public Int32 Tipo { get; internal set; }

        #endregion

        #region Factory

        /// <summary>
        /// Internal, so only code in this assembly can build items. The reader is handed to the
        /// child data portal rather than opened here, so its lifetime stays with the caller.
        /// </summary>
        internal static ComponenteExternoInfo GetComponenteExternoInfo(Csla.Data.SafeDataReader childData)
        {
            return DataPortal.FetchChild<ComponenteExternoInfo>(childData);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor : Inicialización de nuevo objeto
        /// </summary>
        private ComponenteExternoInfo() { /* Require use of factory methods */ }
        #endregion
    }
}
