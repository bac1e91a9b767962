namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// The CSLA object stereotypes. The integer values are explicit, so do not renumber them if
    /// they are stored or compared.
    /// </summary>
    public enum Stereotype : int
    {
        /// <summary>
        /// Editable Root
        /// </summary>
        EditableRoot = 0,
        /// <summary>
        /// Editable Child
        /// </summary>
        EditableChild = 1,
        /// <summary>
        /// ReadOnly Root
        /// </summary>
        ReadOnlyRoot = 2,
        /// <summary>
        /// ReadOnly Child
        /// </summary>
        ReadOnlyChild = 3,
        /// <summary>
        /// Command
        /// </summary>
        Command = 4,
        /// <summary>
        /// Editable Root List
        /// </summary>
        EditableRootList = 5,
        /// <summary>
        /// Editable Child List
        /// </summary>
        EditableChildList = 6,
        /// <summary>
        /// ReadOnly Root List
        /// </summary>
        ReadOnlyRootList = 7,
        /// <summary>
        /// ReadOnly Child List
        /// </summary>
        ReadOnlyChildList = 8,
        /// <summary>
        /// Lookup
        /// </summary>
        Lookup = 9
    }
}
