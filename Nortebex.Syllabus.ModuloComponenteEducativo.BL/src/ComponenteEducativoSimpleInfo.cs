using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Datos básicos de un componente educativo (Id, código y nombre), buscado por su Id o por su
    /// código.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoSimpleInfo;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteEducativoSimpleInfo : SyReadOnlyRootBase<ComponenteEducativoSimpleInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }

        #region Factory Methods

        /// <summary>
        /// Lookup by id. Both overloads go through the data portal to the factory named in the
        /// ObjectFactory attribute.
        /// </summary>
        public static ComponenteEducativoSimpleInfo Get(int id)
        {
            return DataPortal.Fetch<ComponenteEducativoSimpleInfo>(new SingleCriteria<ComponenteEducativoSimpleInfo, int>(id));
        }

        /// <summary>
        /// Lookup by code. ComponenteEducativoSimpleDao binds the string value to ec_codigo on the
        /// same procedure used for the id lookup.
        /// </summary>
        public static ComponenteEducativoSimpleInfo Get(string codigo)
        {
            return DataPortal.Fetch<ComponenteEducativoSimpleInfo>(new SingleCriteria<ComponenteEducativoSimpleInfo, string>(codigo));
        }

        private ComponenteEducativoSimpleInfo()
        { /* Require use of factory methods */ }

        #endregion
    }
}
