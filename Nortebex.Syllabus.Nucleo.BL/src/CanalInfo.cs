using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Canal por el que se ingresa al sistema (solo lectura).
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=CanalInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CanalInfo : SyReadOnlyChildBase<CanalInfo>
    {
        #region Propiedades
        /// <summary>
        /// The setters are internal, so outside the assembly and its friend assemblies a channel
        /// cannot be changed.
        /// </summary>
        public Guid Guid { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        #endregion Propiedades

        #region Constructor
        private CanalInfo()
        { /* Prevent direct creation */ }
        #endregion Constructor
    }
}
