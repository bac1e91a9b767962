using Csla.Core;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// A child that exposes its CSLA parent.
    /// </summary>
    public interface IModifiableChild
    {
        /// <summary>
        /// Permite obtener o establecer el padre del objeto
        /// </summary>
        IParent Parent { get; }
    }
}
