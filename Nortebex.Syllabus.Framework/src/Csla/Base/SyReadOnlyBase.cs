using System;
using Csla;
using Csla.Serialization;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Clase base, no se usa directamente. Solo se usa en forma indirecta a través 
    /// de una clase SyReadOnlyListBase o SyReadOnlyChildBase
    /// </summary>
    [Serializable]
    public class SyReadOnlyBase<T> : global::Csla.ReadOnlyBase<T>
        where T : ReadOnlyBase<T> //Generic passed to Parent class is same type
    {
    }
}
