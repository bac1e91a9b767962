using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Types that supply their own cache key.
    /// </summary>
    public interface ICacheKeyGenerator
    {
        /// <summary>
        /// Encuentra una llave única para cache desde un tipo específico
        /// </summary>
        string GenerateUniqueKey();
    }
}
