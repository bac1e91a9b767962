/*
 * Read-only description of one service, with name, code, GUID and description, that can be set
 * only from inside this assembly. An instance is built either from a reader row through the child
 * portal or on its own by GUID through the root portal, and the factory named in the attribute
 * does the loading in both cases.
 */
using System;
using Csla.Data;
using Csla.Server;
using Csla.Serialization;
using System.Xml.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene informaci&#243;n de un servicio
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ServiciosInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ServiciosInfo : SyReadOnlyChildBase<ServiciosInfo>
    {
        public string Nombre
        { get; internal set; }

        public string Codigo
        { get; internal set; }

        public Guid Guid
        { get; internal set; }

        public string Descripcion
        { get; internal set; }

        /// <summary>
        /// Internal, so only code in this assembly can build an item from a reader.
        /// </summary>
        internal static ServiciosInfo Get(SafeDataReader childData)
        {
            return Csla.DataPortal.FetchChild<ServiciosInfo>(childData);
        }

        /// <summary>
        /// Root fetch keyed by GUID; this is the overload available outside the assembly.
        /// </summary>
        public static ServiciosInfo Get(Guid guid)
        {
            Csla.SingleCriteria<ServiciosInfo, Guid> criteria = new Csla.SingleCriteria<ServiciosInfo, Guid>(guid);
            return Csla.DataPortal.Fetch<ServiciosInfo>(criteria);
        }

        private ServiciosInfo()
        {
        }
    }
}
