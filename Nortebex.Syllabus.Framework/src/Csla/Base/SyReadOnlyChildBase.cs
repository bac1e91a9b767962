using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Clase base, no se usa directamente. Solo se usa en forma indirecta a través 
    /// de una clase SyReadOnlyChildBase
    /// </summary>
    [Serializable]
    public class SyReadOnlyChildBase<T> : SyReadOnlyBase<T>, IReadOnlyChild, IInternalEntity
        where T : SyReadOnlyChildBase<T> //Generic passed to Parent class is same type
    {
        /// <summary>
        /// Plain auto-property, unlike the editable root's Id, which is a registered property.
        /// </summary>
        public int Id { get; set; }

        #region IInternalEntity Members

        void IInternalEntity.SetId(int value)
        {
            Id = value;
        }

        #endregion
    }
}
