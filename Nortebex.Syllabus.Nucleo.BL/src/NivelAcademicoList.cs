/*
 * A read-only root list of NivelAcademicoInfo items. Get fetches it with no criteria through the
 * factory named in ObjectFactory, so that factory decides which rows it holds and how each item is
 * loaded.
 */
using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=NivelAcademicoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NivelAcademicoList : Nortebex.Syllabus.Framework.Csla.Base.SyReadOnlyRootListBase<NivelAcademicoList, NivelAcademicoInfo>
    {
        #region Metodos Estaticos

        public static NivelAcademicoList Get()
        {
            return DataPortal.Fetch<NivelAcademicoList>();
        }

        #endregion

        #region Constructor

        private NivelAcademicoList() { }

        #endregion
    }
}
