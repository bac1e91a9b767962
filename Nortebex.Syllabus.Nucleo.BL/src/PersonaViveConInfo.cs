using System;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

/// <summary>
/// Esta clase define el comportamiento del tipo 'vive con' de una persona.
/// </summary>

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read-only child item: one living-situation type with its id and name.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PersonaViveConInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaViveConInfo : SyReadOnlyChildBase<PersonaViveConInfo>
    {
        #region Properties

        /// <summary>
        /// Identificador unico del tipo 'vive con'.
        /// </summary>
        public int ViveConId { get; internal set; }

        /// <summary>
        /// Nombre de tipo 'vive con'.
        /// </summary>
        public string ViveConNombre { get; internal set; }


        #endregion

        #region Factory Methods

        /// <summary>
        /// Filled from the current row of the reader owned by the parent list; does not advance it.
        /// </summary>
        internal static PersonaViveConInfo GetPersonaViveConInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<PersonaViveConInfo>(childData);
        }

        private PersonaViveConInfo()
        {
        }
        #endregion
    }
}
