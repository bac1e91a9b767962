/*
 * A read-only child view of one phone, meant for display. The type and operator come as text along
 * with their Guids, next to the number parts. The setters are internal, so only this assembly
 * fills them, through GetPersonaTelefonoInfo and FetchChild over a SafeDataReader row. It
 * implements IPersonaTelefonoInfo.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=PersonaTelefonoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaTelefonoInfo : SyReadOnlyChildBase<PersonaTelefonoInfo>, IPersonaTelefonoInfo
    {
        public string TipoTelefono { get; internal set; }

        public string Operadora { get; internal set; }

        public string Numero { get; internal set; }

        public Guid Guid { get; internal set; }

        /// <summary>
        /// Plain int here, whereas the editable PersonaTelefono keeps CodigoPais as a digit string.
        /// </summary>
        public int CodigoPais { get; internal set; }

        public string CodigoArea { get; internal set; }

        /// <summary>
        /// Non-nullable here, whereas PersonaTelefono declares Extension as int?.
        /// </summary>
        public int Extension { get; internal set; }

        public Guid TipoTelefonoGuid { get; internal set; }

        public Guid OperadoraGuid { get; internal set; }

        #region DataPortal
  
        internal static PersonaTelefonoInfo GetPersonaTelefonoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<PersonaTelefonoInfo>(childData);
        }

        #endregion

        #region Factory Methods

        private PersonaTelefonoInfo() { /* require use of factory methods */ }

        #endregion
    }
}
