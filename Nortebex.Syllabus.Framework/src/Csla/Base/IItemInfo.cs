using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Definición de propiedades de un RCLBase
    /// </summary>
    public interface IItemInfo : IReadOnlyChild, global::Csla.Core.IReadOnlyObject, IEntity
    {
        /// <summary>
        /// Nombre del RCL
        /// </summary>
        string Nombre { get; }

        /// <summary>
        /// Código del rcl
        /// </summary>
        string Codigo { get; }

        /// <summary>
        /// Guid del RCL
        /// </summary>
        Guid Guid { get; }
    }
}
