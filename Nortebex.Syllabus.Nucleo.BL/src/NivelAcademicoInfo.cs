/*
 * A read-only child item whose values are plain auto-properties, settable only from inside the
 * assembly, rather than managed properties. It can be loaded in two ways: as a child from a
 * SafeDataReader that a caller already holds, or as a root fetch by Guid through the factory named
 * in ObjectFactory.
 */
using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=NivelAcademicoInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NivelAcademicoInfo : Nortebex.Syllabus.Framework.Csla.Base.SyReadOnlyChildBase<NivelAcademicoInfo>
    {
        public Guid Guid { get; internal set; }

        public string Codigo { get; internal set; }

        public string Nombre { get; internal set; }

        public string Descripcion { get; internal set; }

        public string Nivel { get; internal set; }
        /// <summary>
        /// FetchChild runs locally in the caller's context, without a separate data portal round
        /// trip.
        /// </summary>
        internal static NivelAcademicoInfo GetNivelAcademicoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<NivelAcademicoInfo>(childData);
        }

        /// <summary>
        /// Root path: a full data portal fetch keyed by Guid, unlike the child path above.
        /// </summary>
        public static NivelAcademicoInfo Get(Guid guid)
        {
            return DataPortal.Fetch<NivelAcademicoInfo>(new SingleCriteria<NivelAcademicoInfo, Guid>(guid));
        }

        #region Constructores

        private NivelAcademicoInfo() { }

        #endregion
    }
}
